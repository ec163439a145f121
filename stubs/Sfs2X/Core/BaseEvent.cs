// Stands in for the SmartFox client API's events: BaseEvent (Type + Params), SFSEvent's event
// names and the listener delegate. Params is a Hashtable, so a key an event does not carry reads null.
using System.Collections;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public string Type { get; private set; }
        public Hashtable Params { get; private set; }

        public BaseEvent(string type, Hashtable args)
        {
            Type = type;
            Params = args ?? new Hashtable();
        }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_COUNT_CHANGE = "userCountChange";
        public const string PUBLIC_MESSAGE = "publicMessage";
        public const string EXTENSION_RESPONSE = "extensionResponse";

        public SFSEvent(string type, Hashtable args) : base(type, args) { }
    }
}
