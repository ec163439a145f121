/// <summary>
/// The SmartFox zone and room names (read from settings.json), and the zone and room of the table
/// the player goes to next (_GamePlayZone, _RoomToJoin), set before a table scene loads.
/// </summary>
public static class ZoneAndNavigationManager
{
    public static string _LandingZoneName = ServerData.Settings["LandingZone"].Value;
    public static string _LandingRoomName = ServerData.Settings["LandingRoom"].Value;
    public static string _PrivateTableZoneName = ServerData.Settings["PrivateTableZone"].Value;
    public static string _TournamentZone = ServerData.Settings["TournamentZone"].Value;

    public static string _GamePlayZone;
    public static string _RoomToJoin;
}
