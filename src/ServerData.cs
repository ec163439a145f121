using System;
using System.IO;
using SimpleJSON;

/// <summary>
/// Where the game server is, read from settings.json next to the program. The host or a test may
/// overwrite the fields afterwards.
/// </summary>
public static class ServerData
{
    static JSONNode settings = JSON.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));

    public static string _ServerIP = settings["ServerIP"].Value;
    public static int _ServerPort = settings["ServerPort"].AsInt;
}
