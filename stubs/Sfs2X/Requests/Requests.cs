// Stands in for the SmartFox client API's requests that the game sends: login, logout, join/leave
// room, public message, extension request. Each becomes one JSON line to the server (see SmartFox).
using System.Text.Json.Nodes;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public abstract class BaseRequest
    {
        internal abstract JsonObject ToWire(SmartFox sfs);
    }

    public class LoginRequest : BaseRequest
    {
        string userName, password, zoneName;

        public LoginRequest(string userName, string password, string zoneName)
        {
            this.userName = userName;
            this.password = password;
            this.zoneName = zoneName;
        }

        internal override JsonObject ToWire(SmartFox sfs)
        {
            return new JsonObject { ["a"] = "login", ["user"] = userName, ["pass"] = password, ["zone"] = zoneName };
        }
    }

    public class LogoutRequest : BaseRequest
    {
        internal override JsonObject ToWire(SmartFox sfs)
        {
            return new JsonObject { ["a"] = "logout" };
        }
    }

    // The stand-in server keeps a user in one room at a time: joining leaves the room the user was
    // in. Password, room to leave and spectator flag are taken and not used.
    public class JoinRoomRequest : BaseRequest
    {
        string roomName;

        public JoinRoomRequest(string roomName, string pass = null, int? roomIdToLeave = null, bool asSpect = false)
        {
            this.roomName = roomName;
        }

        internal override JsonObject ToWire(SmartFox sfs)
        {
            return new JsonObject { ["a"] = "join", ["room"] = roomName };
        }
    }

    public class LeaveRoomRequest : BaseRequest
    {
        Room room;

        public LeaveRoomRequest(Room room)
        {
            this.room = room;
        }

        internal override JsonObject ToWire(SmartFox sfs)
        {
            return new JsonObject { ["a"] = "leave", ["room"] = room == null ? (int?)null : room.Id };
        }
    }

    // Sent to the room the client joined last.
    public class PublicMessageRequest : BaseRequest
    {
        string message;

        public PublicMessageRequest(string message)
        {
            this.message = message;
        }

        internal override JsonObject ToWire(SmartFox sfs)
        {
            Room room = sfs.LastJoinedRoom;
            return new JsonObject { ["a"] = "pub", ["msg"] = message, ["room"] = room == null ? (int?)null : room.Id };
        }
    }

    public class ExtensionRequest : BaseRequest
    {
        string extCmd;
        ISFSObject parameters;
        Room room;

        public ExtensionRequest(string extCmd, ISFSObject parameters, Room room)
        {
            this.extCmd = extCmd;
            this.parameters = parameters;
            this.room = room;
        }

        internal override JsonObject ToWire(SmartFox sfs)
        {
            return new JsonObject
            {
                ["a"] = "ext", ["cmd"] = extCmd,
                ["p"] = parameters == null ? new JsonObject() : ((SFSObject)parameters).ToWire(),
                ["room"] = room == null ? (int?)null : room.Id
            };
        }
    }
}
