using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The logged-in player's session, shared by every screen: who the player is (put in by the login),
/// the balances and level the server last sent, and what one screen leaves for the next
/// (LastLevel, the private table being made, the friends picked for it).
/// </summary>
public static class UserData
{
    // Numeric: the callers int.Parse it.
    public static string user_id;
    public static string user_name;
    public static string Password;
    public static string timeZone;

    public static string real_money;
    public static string virtual_money;
    public static string User_Level;
    public static string Courrency_Code;
    public static int OnlinePlayer;
    public static Sprite PlayerProfilePic;
    public static string InvitationLink;

    // Name of the scene to go back to.
    public static string LastLevel;

    // The private table being made, kept while the player picks friends on another screen.
    public static string TableName;
    public static int PotTypeDropDownValue;
    public static int TableTypeDropDownValue;
    public static int SlectBlind;
    public static int ID;
    public static string privateTableId;
    public static long privateID;
    public static List<string> NameOfSelectedFriend = new List<string>();
    public static List<int> IDOfSelectedFriend = new List<int>();
}
