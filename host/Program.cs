// The start: does Unity's part. Reads the settings, puts the player's credentials into UserData (as the
// missing login screen would), registers the scene builders, loads the first scene and runs frames,
// taking the player's actions from standard input (see Commands).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "SplashScene";
            string user = Setting("UserName", "player1"), id = Setting("UserId", "1"),
                password = Setting("Password", "secret"), timeZone = Setting("TimeZone", "+05:30");
            string zone = null, room = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--scene": scene = args[i + 1]; break;
                    case "--user": user = args[i + 1]; break;
                    case "--id": id = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--timezone": timeZone = args[i + 1]; break;
                    case "--zone": zone = args[i + 1]; break;
                    case "--room": room = args[i + 1]; break;
                    case "--picture": Kakera.Unimgpicker.PathToReturn = args[i + 1]; break;   // the image file the device picker hands back
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            SetCredentials(user, id, password, timeZone);
            SetTable(scene, zone, room);
            Commands.RealTime = true;
            Scenes.RegisterAll();
            EngineHost.LoadScene(scene);
            EngineHost.Frame();

            var lines = new ConcurrentQueue<string>();
            bool ended = false;
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Enqueue(line);
                ended = true;
            }) { IsBackground = true }.Start();

            while (!EngineHost.QuitRequested)   // Application.Quit() ends the game
            {
                if (lines.TryDequeue(out var line))
                {
                    if (line.Trim() == "quit") break;
                    var output = Commands.Execute(line);
                    if (output.Length > 0) Console.WriteLine(output);
                }
                else if (ended && lines.IsEmpty) break;
                else
                {
                    EngineHost.Frame();
                    Thread.Sleep((int)(EngineHost.FrameStep * 1000));   // one frame step of real time: game time keeps up with the clock while idle
                }
            }
            return 0;
        }

        // What the login screen would have stored.
        public static void SetCredentials(string user, string id, string password, string timeZone)
        {
            UserData.user_name = user;
            UserData.user_id = id;
            UserData.Password = password;
            UserData.timeZone = timeZone;
        }

        // The table a table scene joins (what the lobby sets before loading it): given, or for the
        // TexasHoldEm scene the lobby zone's cash table "HoldemTable1".
        public static void SetTable(string scene, string zone = null, string room = null)
        {
            if (zone == null && room == null && scene != "TexasHoldEm") return;
            ZoneAndNavigationManager._GamePlayZone = zone ?? ZoneAndNavigationManager._LandingZoneName;
            ZoneAndNavigationManager._RoomToJoin = room ?? "HoldemTable1";
        }

        public static void SetCredentials() =>
            SetCredentials(Setting("UserName", "player1"), Setting("UserId", "1"), Setting("Password", "secret"), Setting("TimeZone", "+05:30"));

        static string Setting(string key, string fallback)
        {
            string value = ServerData.Settings[key].Value;
            return value == "" ? fallback : value;
        }
    }
}
