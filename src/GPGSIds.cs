/*
 * Holds five achievement identifier strings as compile-time constants in a static class that is
 * never instantiated.
 */
using UnityEngine;

public static class GPGSIds {
    public const string achievement_achievement2 = "ACHIEVEMENT_ID_2";
    public const string achievement_achievement3 = "ACHIEVEMENT_ID_3";
    public const string achievement_achievement4 = "ACHIEVEMENT_ID_4";
    public const string achievement_achievement5 = "ACHIEVEMENT_ID_5";
    /// <summary>
    /// Declaration order does not match the numeric suffixes and has no effect.
    /// </summary>
    public const string achievement_achievement1 = "ACHIEVEMENT_ID_1";
}
