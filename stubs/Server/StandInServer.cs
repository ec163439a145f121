// Stands in for the game server (SmartFoxServer 2X with the game's extension) and the PHP web
// service. No game logic: it keeps zones, rooms and logged-in users, and answers extension commands,
// room joins and HTTP paths with what the reply files say (form: see Program.cs). The game-server
// side speaks the private JSON-lines protocol of the client replacement in stubs/Sfs2X.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace StandIn
{
    public class StandInServer
    {
        class Reply
        {
            public string Cmd;          // null: the command of the request
            public JsonObject Params;   // wire form: every key "name:type"
            public bool ToRoom;
            public double After;        // seconds (real time) to wait after the batch's previous reply
            public string Disconnect;   // not null: end the user's connection with this reason instead
        }

        class RoomRec
        {
            public int Id;
            public string Name, Zone;
            public List<List<Reply>> OnJoin;
            public List<UserRec> Users = new List<UserRec>();
        }

        class UserRec
        {
            public int Id;
            public string Name, Zone;
            public RoomRec Room;
            public Conn Conn;
        }

        class Conn
        {
            public TcpClient Client;
            public StreamWriter Writer;
            public UserRec User;
        }

        // Writes what the server receives and sends; null (the default) keeps it quiet.
        public TextWriter Log;

        readonly int tcpPort, httpPort;
        readonly Dictionary<string, Dictionary<string, RoomRec>> zones = new Dictionary<string, Dictionary<string, RoomRec>>();
        readonly HashSet<string> refusedUsers = new HashSet<string>();
        readonly Dictionary<string, List<List<Reply>>> extensions = new Dictionary<string, List<List<Reply>>>();
        readonly Dictionary<string, int> calls = new Dictionary<string, int>();
        readonly Dictionary<string, JsonNode> http = new Dictionary<string, JsonNode>();
        readonly Dictionary<string, int> httpStatus = new Dictionary<string, int>();
        readonly Dictionary<string, double> httpDelay = new Dictionary<string, double>();
        readonly List<Conn> conns = new List<Conn>();
        readonly object gate = new object();
        TcpListener tcp;
        HttpListener web;
        int nextUserId = 1;

        // Each entry is a reply file's path or the reply JSON text itself; later ones add to earlier.
        public StandInServer(IEnumerable<string> replyFiles, int tcpPort, int httpPort)
        {
            this.tcpPort = tcpPort;
            this.httpPort = httpPort;
            JsonObject merged = new JsonObject();
            JsonArray refused = new JsonArray();
            JsonDocumentOptions opts = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            foreach (string f in replyFiles)
            {
                if (!File.Exists(f) && !f.Contains("{"))
                    throw new FileNotFoundException("reply file not found: " + f);
                JsonObject o = JsonNode.Parse(File.Exists(f) ? File.ReadAllText(f) : f, null, opts).AsObject();
                if (o["refusedUsers"] != null)
                    foreach (JsonNode u in o["refusedUsers"].AsArray())
                        refused.Add((string)u);
                Merge(merged, o);
            }
            foreach (JsonNode u in refused)
                refusedUsers.Add((string)u);
            int nextRoomId = 1;
            foreach (KeyValuePair<string, JsonNode> z in Obj(merged["zones"]))
            {
                zones[z.Key] = new Dictionary<string, RoomRec>();
                foreach (KeyValuePair<string, JsonNode> r in Obj(z.Value))
                    zones[z.Key][r.Key] = new RoomRec { Id = nextRoomId++, Name = r.Key, Zone = z.Key, OnJoin = Batches(r.Value == null ? null : r.Value["onJoin"]) };
            }
            foreach (KeyValuePair<string, JsonNode> e in Obj(merged["extensions"]))
                extensions[e.Key] = Batches(e.Value);
            foreach (KeyValuePair<string, JsonNode> h in Obj(merged["http"]))
                http[h.Key] = h.Value;
            foreach (KeyValuePair<string, JsonNode> h in Obj(merged["httpStatus"]))
                httpStatus[h.Key] = (int)h.Value;
            foreach (KeyValuePair<string, JsonNode> h in Obj(merged["httpDelay"]))
                httpDelay[h.Key] = (double)h.Value;
        }

        public StandInServer(string replyFileOrJson, int tcpPort, int httpPort)
            : this(new[] { replyFileOrJson }, tcpPort, httpPort)
        {
        }

        public void Start()
        {
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            web = new HttpListener();
            web.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            web.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "stand-in tcp" }.Start();
            new Thread(HttpLoop) { IsBackground = true, Name = "stand-in http" }.Start();
        }

        public void Stop()
        {
            tcp.Stop();
            web.Close();
            lock (gate)
            {
                foreach (Conn c in conns.ToArray())
                    c.Client.Close();
            }
        }

        // ---- reply file ----

        static IEnumerable<KeyValuePair<string, JsonNode>> Obj(JsonNode n)
        {
            return n == null ? Enumerable.Empty<KeyValuePair<string, JsonNode>>() : n.AsObject().ToList();
        }

        static void Merge(JsonObject into, JsonObject from)
        {
            foreach (KeyValuePair<string, JsonNode> kv in from.ToList())
            {
                if (into[kv.Key] is JsonObject && kv.Value is JsonObject)
                    Merge(into[kv.Key].AsObject(), kv.Value.AsObject());
                else
                    into[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
            }
        }

        // A list of batches (a list of lists of replies), or one batch (a list of replies).
        static List<List<Reply>> Batches(JsonNode n)
        {
            List<List<Reply>> batches = new List<List<Reply>>();
            if (n == null || n.AsArray().Count == 0)
                return batches;
            if (n.AsArray()[0] is JsonArray)
                foreach (JsonNode b in n.AsArray())
                    batches.Add(b.AsArray().Select(ToReply).ToList());
            else
                batches.Add(n.AsArray().Select(ToReply).ToList());
            return batches;
        }

        static Reply ToReply(JsonNode n)
        {
            return new Reply
            {
                Cmd = (string)n["cmd"],
                Params = Typed(n["params"] == null ? new JsonObject() : n["params"].AsObject()),
                ToRoom = n["toRoom"] != null && (bool)n["toRoom"],
                After = n["after"] == null ? 0 : (double)n["after"],
                Disconnect = (string)n["disconnect"],
            };
        }

        static readonly string[] Types = { "bool", "int", "long", "float", "double", "utf", "obj" };

        // File form (type suffix optional) to wire form (every key "name:type", values checked).
        static JsonObject Typed(JsonObject o)
        {
            JsonObject r = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> kv in o)
            {
                string key = kv.Key, type = null;
                int colon = key.LastIndexOf(':');
                if (colon >= 0)
                {
                    string t = key.Substring(colon + 1).Replace("string", "utf");
                    if (Types.Contains(t.Replace("[]", "")) && t != "obj[]")
                    {
                        type = t;
                        key = key.Substring(0, colon);
                    }
                }
                try
                {
                    if (type == null)
                        type = Infer(kv.Value);
                    r[key + ":" + type] = type.EndsWith("[]")
                        ? (kv.Value == null ? null : new JsonArray(kv.Value.AsArray().Select(x => Check(x, type.Replace("[]", ""))).ToArray()))
                        : Check(kv.Value, type);
                }
                catch (Exception e)
                {
                    throw new FormatException("reply file: key '" + kv.Key + "': " + e.Message, e);
                }
            }
            return r;
        }

        static string Infer(JsonNode n)
        {
            if (n is JsonObject) return "obj";
            if (n is JsonArray)
            {
                if (n.AsArray().Count == 0) throw new FormatException("an empty array needs a type, e.g. \"Cards:int[]\"");
                string[] types = n.AsArray().Select(Infer).Distinct().ToArray();
                if (types.Length == 2 && types.Contains("int") && types.Contains("double")) return "double[]";
                if (types.Length != 1 || types[0] == "obj" || types[0].EndsWith("[]")) throw new FormatException("mixed or nested array");
                return types[0] + "[]";
            }
            if (n == null) throw new FormatException("null needs a type, e.g. \"Name:utf\": null");
            switch (n.GetValueKind())
            {
                case JsonValueKind.True:
                case JsonValueKind.False: return "bool";
                case JsonValueKind.String: return "utf";
                default:
                    double d = (double)n;
                    return d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue ? "int" : d == Math.Floor(d) && Math.Abs(d) < 9e18 ? "long" : "double";
            }
        }

        // The value in its wire form; a value that does not fit the type throws.
        static JsonNode Check(JsonNode n, string type)
        {
            switch (type)
            {
                case "bool": return JsonValue.Create(n.GetValue<bool>());
                case "int": return JsonValue.Create(n.GetValue<int>());
                case "long": return JsonValue.Create(n.GetValue<long>());
                case "float": return JsonValue.Create(n.GetValue<float>());
                case "double": return JsonValue.Create(n.GetValue<double>());
                case "utf": return n == null ? null : JsonValue.Create(n.GetValue<string>());
                default: return n == null ? null : Typed(n.AsObject());
            }
        }

        // ---- game server ----

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient c = tcp.AcceptTcpClient();
                    c.NoDelay = true;
                    Conn conn = new Conn { Client = c, Writer = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" } };
                    lock (gate)
                        conns.Add(conn);
                    new Thread(() => ReadLoop(conn)) { IsBackground = true, Name = "stand-in client" }.Start();
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        void ReadLoop(Conn conn)
        {
            try
            {
                StreamReader reader = new StreamReader(conn.Client.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (gate)
                    {
                        Say("<- " + (conn.User == null ? "?" : conn.User.Name) + " " + line);
                        Handle(conn, JsonNode.Parse(line).AsObject());
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException))
                    Say("error: " + e);
            }
            lock (gate)
            {
                conns.Remove(conn);
                if (conn.User != null)
                {
                    if (conn.User.Room != null)
                        LeaveRoom(conn.User, false);
                    conn.User = null;
                }
                conn.Client.Close();
            }
        }

        void Handle(Conn conn, JsonObject m)
        {
            UserRec me = conn.User;
            switch ((string)m["a"])
            {
                case "login":
                    string name = (string)m["user"], zone = (string)m["zone"];
                    if (me != null)
                        Send(conn, new JsonObject { ["e"] = "loginError", ["msg"] = "Already logged in as " + me.Name });
                    else if (refusedUsers.Contains(name))
                        Send(conn, new JsonObject { ["e"] = "loginError", ["msg"] = "Login refused for user " + name });
                    else if (zone == null || !zones.ContainsKey(zone))
                        Send(conn, new JsonObject { ["e"] = "loginError", ["msg"] = "Zone " + zone + " does not exist" });
                    else
                    {
                        conn.User = new UserRec { Id = nextUserId++, Name = name, Zone = zone, Conn = conn };
                        Send(conn, new JsonObject { ["e"] = "login", ["user"] = Ref(conn.User), ["zone"] = zone });
                    }
                    break;
                case "logout":
                    if (me == null)
                        break;
                    if (me.Room != null)
                        LeaveRoom(me, false);
                    conn.User = null;
                    Send(conn, new JsonObject { ["e"] = "logout" });
                    break;
                // Rooms here have no user limit, so a join never fails for being full, unlike a
                // SmartFoxServer 2X room, which refuses a join once its maximum number of users is
                // reached.
                case "join":
                    string roomName = (string)m["room"];
                    RoomRec room;
                    if (me == null)
                        Send(conn, new JsonObject { ["e"] = "joinError", ["msg"] = "Not logged in" });
                    else if (roomName == null || !zones[me.Zone].TryGetValue(roomName, out room))
                        Send(conn, new JsonObject { ["e"] = "joinError", ["msg"] = "Room " + roomName + " does not exist in zone " + me.Zone });
                    else if (me.Room == room)
                        Send(conn, new JsonObject { ["e"] = "joinError", ["msg"] = "Already in room " + roomName });
                    else
                    {
                        if (me.Room != null)
                            LeaveRoom(me, true);
                        me.Room = room;
                        room.Users.Add(me);
                        Send(conn, new JsonObject { ["e"] = "join", ["room"] = Ref(room) });
                        foreach (UserRec u in room.Users.Where(u => u != me).ToList())
                            Send(u.Conn, new JsonObject { ["e"] = "userEnter", ["user"] = Ref(me), ["room"] = Ref(room) });
                        CountChanged(room);
                        SendReplies(me, room.OnJoin, "join " + room.Zone + "/" + room.Name, null);
                    }
                    break;
                case "leave":
                    if (me != null && me.Room != null && (m["room"] == null || (int)m["room"] == me.Room.Id))
                        LeaveRoom(me, true);
                    break;
                case "pub":
                    if (me != null && me.Room != null)
                        foreach (UserRec u in me.Room.Users.ToList())
                            Send(u.Conn, new JsonObject { ["e"] = "pub", ["user"] = Ref(me), ["room"] = Ref(me.Room), ["msg"] = (string)m["msg"] });
                    break;
                // Unlike a SmartFoxServer 2X extension, which receives the request's parameters
                // and runs game logic, this case reads only the command name. The reply comes from
                // the reply files and the call count alone, and the request's parameters are never
                // read.
                case "ext":
                    string cmd = (string)m["cmd"];
                    List<List<Reply>> batches;
                    if (me == null)
                        Say("(not logged in: no reply)");
                    else if (!extensions.TryGetValue(cmd, out batches))
                        Say("(no replies listed for " + cmd + ")");
                    else
                        SendReplies(me, batches, cmd, cmd);
                    break;
            }
        }

        // The n-th time (counted per command, or per room for joins) gets the n-th batch; after the
        // last batch, the last one repeats.
        void SendReplies(UserRec me, List<List<Reply>> batches, string counter, string cmd)
        {
            if (batches.Count == 0)
                return;
            int n;
            calls.TryGetValue(counter, out n);
            calls[counter] = n + 1;
            List<Reply> batch = batches[Math.Min(n, batches.Count - 1)];
            int timed = batch.FindIndex(r => r.After > 0);
            foreach (Reply r in timed < 0 ? batch : batch.Take(timed))
                SendReply(me, r, cmd);
            if (timed >= 0)
                // The server's own timers (a turn's clock, the pause after a hand): the rest of the
                // batch goes out in order, each reply its "after" seconds after the one before it.
                new Thread(() =>
                {
                    foreach (Reply r in batch.Skip(timed))
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(r.After));
                        lock (gate)
                            SendReply(me, r, cmd);
                    }
                }) { IsBackground = true, Name = "stand-in timer" }.Start();
        }

        void SendReply(UserRec me, Reply r, string cmd)
        {
            if (r.Disconnect != null)
            {
                // The server ends the session (an idle timeout, a kick): the client sees CONNECTION_LOST
                // with this reason, then the socket closes.
                Send(me.Conn, new JsonObject { ["e"] = "lost", ["reason"] = r.Disconnect });
                me.Conn.Client.Close();
                return;
            }
            JsonObject msg = new JsonObject { ["e"] = "ext", ["cmd"] = r.Cmd ?? cmd, ["p"] = r.Params.DeepClone() };
            if (r.ToRoom && me.Room != null)
                foreach (UserRec u in me.Room.Users.ToList())
                    Send(u.Conn, msg);
            else
                Send(me.Conn, msg);
        }

        void LeaveRoom(UserRec me, bool tellSelf)
        {
            RoomRec room = me.Room;
            foreach (UserRec u in room.Users.Where(u => tellSelf || u != me).ToList())
                Send(u.Conn, new JsonObject { ["e"] = "userExit", ["user"] = Ref(me), ["room"] = Ref(room) });
            room.Users.Remove(me);
            me.Room = null;
            CountChanged(room);
        }

        void CountChanged(RoomRec room)
        {
            foreach (Conn c in conns.Where(c => c.User != null && c.User.Zone == room.Zone).ToList())
                Send(c, new JsonObject { ["e"] = "count", ["room"] = Ref(room), ["uCount"] = room.Users.Count });
        }

        static JsonObject Ref(UserRec u) { return new JsonObject { ["id"] = u.Id, ["name"] = u.Name }; }
        static JsonObject Ref(RoomRec r) { return new JsonObject { ["id"] = r.Id, ["name"] = r.Name }; }

        void Send(Conn conn, JsonObject msg)
        {
            string line = msg.ToJsonString();
            Say("-> " + (conn.User == null ? "?" : conn.User.Name) + " " + line);
            try
            {
                conn.Writer.WriteLine(line);
            }
            catch (Exception)
            {
                // Its reader thread drops the connection.
            }
        }

        void Say(string s)
        {
            if (Log != null)
                Log.WriteLine("[server] " + s);
        }

        // ---- web service ----

        void HttpLoop()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = web.GetContext();
                    try
                    {
                        string key = MatchKey(ctx.Request);
                        double delay;
                        if (httpDelay.TryGetValue(key, out delay))
                            // A delayed answer (httpDelay) holds back no other.
                            new Thread(() =>
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(delay));
                                try
                                {
                                    Answer(ctx, key);
                                }
                                catch (Exception e)
                                {
                                    Say("http error: " + e.Message);
                                }
                            }) { IsBackground = true, Name = "stand-in http delay" }.Start();
                        else
                            Answer(ctx, key);
                    }
                    catch (Exception e)
                    {
                        Say("http error: " + e.Message);
                    }
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        // The reply key for a request: "/PATH?field=value&..." when the request's form fields (URL-encoded
        // body) or query have all those values (the one naming the most fields wins), else "/PATH".
        string MatchKey(HttpListenerRequest req)
        {
            string path = req.Url.AbsolutePath, best = path;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string form = req.HasEntityBody ? new StreamReader(req.InputStream, req.ContentEncoding).ReadToEnd() : "";
            foreach (string pair in (req.Url.Query.TrimStart('?') + "&" + form).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            int most = 0;
            foreach (string key in http.Keys)
            {
                if (!key.StartsWith(path + "?"))
                    continue;
                string[] wanted = key.Substring(path.Length + 1).Split('&');
                string value;
                if (wanted.Length > most && wanted.All(w => fields.TryGetValue(w.Split('=', 2)[0], out value) && value == (w.Contains('=') ? w.Split('=', 2)[1] : "")))
                {
                    best = key;
                    most = wanted.Length;
                }
            }
            return best;
        }

        void Answer(HttpListenerContext ctx, string path)
        {
            JsonNode body;
            byte[] bytes;
            if (http.TryGetValue(path, out body))
            {
                int status;
                ctx.Response.StatusCode = httpStatus.TryGetValue(path, out status) ? status : 200;
                bool text = body is JsonValue && body.GetValueKind() == JsonValueKind.String;
                ctx.Response.ContentType = text ? "text/plain; charset=utf-8" : "application/json";
                bytes = Encoding.UTF8.GetBytes(text ? (string)body : body.ToJsonString());
            }
            else
            {
                ctx.Response.StatusCode = 404;
                bytes = Encoding.UTF8.GetBytes("no reply listed for " + path);
            }
            lock (gate)
                Say("http " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + ctx.Response.StatusCode + (path.Contains("?") ? " (" + path + ")" : ""));
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
