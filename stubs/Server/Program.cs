// Stands in for the game server (SmartFoxServer 2X with the game's extension) and the PHP web service.
//
// Run:  dotnet run --project stubs/Server -- [--tcp PORT] [--http PORT] file1.json [file2.json ...]
// Ports not given are read from the game's settings (src/settings.json from the current directory,
// else settings.json next to the program): ServerPort, and the port of WebServiceURL. It listens on
// 127.0.0.1 only. In-process: new StandIn.StandInServer(files, tcpPort, httpPort).Start() ... Stop();
// each "file" may also be the reply JSON text itself.
//
// Reply file form (JSON; // comments and trailing commas allowed; several files are merged, a later
// file's keys adding to / replacing an earlier one's, refusedUsers lists joined):
// {
//   "zones": { "ZONE": { "ROOM": { "onJoin": REPLIES }, "ROOM2": {} } },
//   "refusedUsers": ["name", ...],          // LOGIN_ERROR for these user names
//   "extensions": { "COMMAND": REPLIES },   // answers to ExtensionRequest(COMMAND, ...)
//   "http": { "/PATH": BODY },              // any method; the path only (query and body ignored)
//   "httpStatus": { "/PATH": 500 }          // optional, default 200; unlisted paths give 404
// }
// An http/httpStatus key may also name form fields: "/PATH?field=value&field2=value2" answers a request
//   to PATH whose posted form fields (URL-encoded) or query have all those values; the key naming the
//   most fields wins, else the plain "/PATH" answers (e.g. "/Web_service/getmasterdata?pkey=gender").
// "httpDelay": { "/PATH": 0.5 } (optional) answers that key only after so many seconds (real time), e.g. so
//   that one reply comes after the others.
// REPLIES is a list of batches [[REPLY, ...], [REPLY, ...], ...] or one batch [REPLY, ...].
//   The n-th call of a command (counted over the whole run, all users) gets the n-th batch, the
//   n-th join of a room likewise; after the last batch the last one repeats (end with [] to stop).
// REPLY is { "cmd": "NAME", "params": { ... }, "toRoom": false }
//   cmd defaults to the request's command; params default to {}; toRoom true sends it to everyone
//   in the sender's room (sender included), else to the sender only. onJoin replies follow ROOM_JOIN.
//   "after": seconds (optional) holds a reply and the rest of its batch back that long after the reply
//   before it (the server's own timers: a turn's clock, the pause before the next hand).
//   { "disconnect": "idle" } instead ends the user's connection: the client gets CONNECTION_LOST with that
//   reason ("idle" as at the server's idle timeout, "kick", ...), then the socket closes.
// BODY: a JSON value sent as JSON (application/json), or a string sent as plain text.
// params values keep their type on the wire. A key may name it: "Seat_no:int": 3,
//   "Amount:double": 10, "Cards:int[]": [1, 2], "Name:utf": "x", "Info:obj": {...}. Types: bool, int,
//   long, float, double, utf (or string), obj, and the arrays bool[] int[] long[] float[] double[] utf[].
//   Untyped keys: true/false -> bool, whole number -> int (long if too big), other number -> double,
//   string -> utf, object -> obj (its keys typed the same way), array of one such kind -> its array
//   (whole and other numbers mixed -> double[]). An empty array or null needs a type.
//
// The game-server side keeps users and rooms: LOGIN / LOGIN_ERROR (user refused, zone not in the
// file, already logged in), ROOM_JOIN / ROOM_JOIN_ERROR (room not in the zone), USER_ENTER_ROOM to
// the others in the room, USER_EXIT_ROOM to everyone in it on leave (to the others only on logout or
// disconnect; a user is in one room at a time, joining another leaves the first), LOGOUT,
// PUBLIC_MESSAGE to everyone in the room with the sender, USER_COUNT_CHANGE to the zone's users when
// a room's count changes. No game logic: what it sends is what the files say.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

namespace StandIn
{
    static class Program
    {
        public static int Main(string[] args)
        {
            int tcpPort = -1, httpPort = -1;
            List<string> files = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tcp")
                    tcpPort = int.Parse(args[++i]);
                else if (args[i] == "--http")
                    httpPort = int.Parse(args[++i]);
                else
                    files.Add(args[i]);
            }
            if (files.Count == 0)
            {
                Console.Error.WriteLine("usage: Server [--tcp PORT] [--http PORT] replies.json [more.json ...]");
                return 2;
            }
            if (tcpPort < 0 || httpPort < 0)
            {
                string settings = File.Exists(Path.Combine("src", "settings.json"))
                    ? Path.Combine("src", "settings.json")
                    : Path.Combine(AppContext.BaseDirectory, "settings.json");
                JsonNode s = JsonNode.Parse(File.ReadAllText(settings));
                if (tcpPort < 0)
                    tcpPort = (int)s["ServerPort"];
                if (httpPort < 0)
                    httpPort = new Uri((string)s["WebServiceURL"]).Port;
            }
            StandInServer server = new StandInServer(files, tcpPort, httpPort);
            server.Log = Console.Out;
            server.Start();
            Console.WriteLine("stand-in server: game server on 127.0.0.1:" + tcpPort + ", web service on http://127.0.0.1:" + httpPort + "/ (Ctrl+C stops)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
