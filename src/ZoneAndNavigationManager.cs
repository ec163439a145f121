using System;
using System.IO;
using SimpleJSON;

/// <summary>
/// The SmartFox zone and room names (read from settings.json), and the zone and room of the table
/// the player goes to next (_GamePlayZone, _RoomToJoin), set before a table scene loads.
/// </summary>
public static class ZoneAndNavigationManager
{
    static JSONNode settings = JSON.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));

    public static string _LandingZoneName = settings["LandingZone"].Value;
    public static string _LandingRoomName = settings["LandingRoom"].Value;
    public static string _PrivateTableZoneName = settings["PrivateTableZone"].Value;
    public static string _TournamentZone = settings["TournamentZone"].Value;

    public static string _GamePlayZone;
    public static string _RoomToJoin;
}
