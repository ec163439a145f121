using System;
using System.IO;
using SimpleJSON;

/// <summary>
/// Where the game server is, read from settings.json next to the program. The host or a test may
/// overwrite the fields afterwards.
/// </summary>
public static class ServerData
{
    // The game's settings, parsed once: ServiceURL, ZoneAndNavigationManager and the host read theirs here too.
    public static JSONNode Settings = JSON.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));

    public static string _ServerIP = Settings["ServerIP"].Value;
    public static int _ServerPort = Settings["ServerPort"].AsInt;
}
