/*
 * Enumerates the three login options a caller can choose between.
 */
using UnityEngine;
using UnityEngine.UI;


public enum LoginWith
{
    /// <summary>
    /// First member, so it is the enum's default value, zero.
    /// </summary>
    normal,
    google,
    facebook,
}
