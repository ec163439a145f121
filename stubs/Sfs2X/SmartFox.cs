// Stands in for the SmartFox client API's SmartFox class: one TCP connection to the game server
// (the stand-in in stubs/Server), each request sent as one line of JSON, each server message read as
// one line of JSON by a background thread and queued. Events are dispatched only by ProcessEvents,
// on the caller's thread, to the listeners added with AddEventListener.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        readonly ConcurrentQueue<JsonObject> inbox = new ConcurrentQueue<JsonObject>();
        readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
        readonly Dictionary<int, User> users = new Dictionary<int, User>();
        readonly object sync = new object();
        TcpClient client;
        StreamWriter writer;
        volatile bool connected;
        User me;

        public bool IsConnected { get { return connected; } }
        public string CurrentIp { get; private set; }
        public string CurrentZone { get; private set; }
        public Room LastJoinedRoom { get; private set; }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.ContainsKey(eventType))
                listeners[eventType] = new List<EventListenerDelegate>();
            listeners[eventType].Add(listener);
        }

        public void RemoveEventListener(string eventType, EventListenerDelegate listener)
        {
            if (listeners.ContainsKey(eventType))
                listeners[eventType].Remove(listener);
        }

        public void RemoveAllEventListeners()
        {
            listeners.Clear();
        }

        // Connects at once; the CONNECTION event (success true, or false with "error") comes with the
        // next ProcessEvents.
        public void Connect(string host, int port)
        {
            if (connected)
                return;
            CurrentIp = host;
            // Each request goes out at once (no coalescing of small writes), as the game's requests are lines.
            TcpClient c = new TcpClient { NoDelay = true };
            try
            {
                c.Connect(host, port);
            }
            catch (Exception e)
            {
                c.Dispose();
                inbox.Enqueue(new JsonObject { ["e"] = "connection", ["success"] = false, ["error"] = e.Message });
                return;
            }
            lock (sync)
            {
                client = c;
                writer = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                connected = true;
            }
            new Thread(() => Read(c)) { IsBackground = true, Name = "SmartFox reader" }.Start();
            inbox.Enqueue(new JsonObject { ["e"] = "connection", ["success"] = true });
        }

        // Closes the socket; CONNECTION_LOST with reason "manual" follows at the next ProcessEvents.
        public void Disconnect()
        {
            lock (sync)
            {
                if (client == null)
                    return;
                client.Close();
                client = null;
                writer = null;
                connected = false;
            }
            inbox.Enqueue(new JsonObject { ["e"] = "lost", ["reason"] = "manual" });
        }

        public void Send(BaseRequest request)
        {
            string line = request.ToWire(this).ToJsonString();
            lock (sync)
            {
                if (writer == null)
                    return;
                try
                {
                    writer.WriteLine(line);
                }
                catch (IOException)
                {
                    // The reader thread reports the loss.
                }
            }
        }

        void Read(TcpClient c)
        {
            try
            {
                StreamReader reader = new StreamReader(c.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                    inbox.Enqueue(JsonNode.Parse(line).AsObject());
            }
            catch (Exception)
            {
                // Closed by Disconnect, or dropped: both end the connection.
            }
            lock (sync)
            {
                if (client != c)
                    return;
                client.Close();
                client = null;
                writer = null;
                connected = false;
            }
            inbox.Enqueue(new JsonObject { ["e"] = "lost", ["reason"] = "unknown" });
        }

        public void ProcessEvents()
        {
            JsonObject m;
            while (inbox.TryDequeue(out m))
            {
                BaseEvent evt = Apply(m);
                List<EventListenerDelegate> list;
                if (listeners.TryGetValue(evt.Type, out list))
                    foreach (EventListenerDelegate listener in list.ToArray())
                        listener(evt);
            }
        }

        // Updates the client's state from one message and makes its event.
        BaseEvent Apply(JsonObject m)
        {
            Hashtable p = new Hashtable();
            switch ((string)m["e"])
            {
                case "connection":
                    rooms.Clear();
                    users.Clear();
                    p["success"] = (bool)m["success"];
                    p["error"] = (string)m["error"];
                    return new SFSEvent(SFSEvent.CONNECTION, p);
                case "lost":
                    CurrentZone = null;
                    LastJoinedRoom = null;
                    me = null;
                    p["reason"] = string.Intern((string)m["reason"]);
                    return new SFSEvent(SFSEvent.CONNECTION_LOST, p);
                case "login":
                    // The LOGIN event's data is always an empty SFSObject in this stub, whereas
                    // the SmartFox client passes on whatever custom data the server's login
                    // handler sent back.
                    me = UserOf(m["user"]);
                    CurrentZone = (string)m["zone"];
                    p["user"] = me;
                    p["zone"] = CurrentZone;
                    p["data"] = new SFSObject();
                    return new SFSEvent(SFSEvent.LOGIN, p);
                case "loginError":
                    // The message is copied under three keys, but no errorCode is set, which the
                    // SmartFox client's LOGIN_ERROR event also carries.
                    p["errorMessage"] = p["reason"] = p["error"] = (string)m["msg"];
                    return new SFSEvent(SFSEvent.LOGIN_ERROR, p);
                case "logout":
                    CurrentZone = null;
                    LastJoinedRoom = null;
                    me = null;
                    return new SFSEvent(SFSEvent.LOGOUT, p);
                case "join":
                    LastJoinedRoom = RoomOf(m["room"]);
                    p["room"] = LastJoinedRoom;
                    return new SFSEvent(SFSEvent.ROOM_JOIN, p);
                case "joinError":
                    // As with the login error, no errorCode is set here, unlike the SmartFox
                    // client's ROOM_JOIN_ERROR event.
                    p["errorMessage"] = p["reason"] = p["error"] = (string)m["msg"];
                    return new SFSEvent(SFSEvent.ROOM_JOIN_ERROR, p);
                case "userEnter":
                    p["user"] = UserOf(m["user"]);
                    p["room"] = RoomOf(m["room"]);
                    return new SFSEvent(SFSEvent.USER_ENTER_ROOM, p);
                case "userExit":
                    p["user"] = UserOf(m["user"]);
                    p["room"] = RoomOf(m["room"]);
                    if (p["user"] == me && p["room"] == LastJoinedRoom)
                        LastJoinedRoom = null;
                    return new SFSEvent(SFSEvent.USER_EXIT_ROOM, p);
                case "count":
                    p["room"] = RoomOf(m["room"]);
                    p["uCount"] = (int)m["uCount"];
                    // The spectator count is always 0 in this stub, while the SmartFox client
                    // reports the room's real spectator count under sCount.
                    p["sCount"] = 0;
                    return new SFSEvent(SFSEvent.USER_COUNT_CHANGE, p);
                case "pub":
                    p["sender"] = UserOf(m["user"]);
                    p["room"] = RoomOf(m["room"]);
                    p["message"] = (string)m["msg"];
                    return new SFSEvent(SFSEvent.PUBLIC_MESSAGE, p);
                default: // "ext"
                    p["cmd"] = (string)m["cmd"];
                    p["params"] = SFSObject.FromWire(m["p"].AsObject());
                    return new SFSEvent(SFSEvent.EXTENSION_RESPONSE, p);
            }
        }

        Room RoomOf(JsonNode n)
        {
            int id = (int)n["id"];
            if (!rooms.ContainsKey(id))
                rooms[id] = new Room(id, (string)n["name"]);
            return rooms[id];
        }

        User UserOf(JsonNode n)
        {
            int id = (int)n["id"];
            if (!users.ContainsKey(id))
                users[id] = new User(id, (string)n["name"]);
            return users[id];
        }
    }
}
