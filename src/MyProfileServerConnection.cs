/*
 * Keeps the profile screen connected to a SmartFox server and reports the online player count.
 * Start copies the credentials and target from static settings, then reuses the shared
 * SmartFoxConnection or creates a new client. It registers the handlers and then either connects
 * or, if a connection already exists, logs in straight away. The success path chains through the
 * events: connection stores the client in SmartFoxConnection and logs in, login joins RoomToJoin,
 * and the join is logged. Connection, login or join failures reload UserData.LastLevel, and a lost
 * connection loads LoginScene. Update must pump ProcessEvents for any handler to run.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using System;
using UnityEngine.UI;

public class MyProfileServerConnection : MonoBehaviour
{
	public static MyProfileServerConnection _MyProfileServerConnection;
	SmartFox smartFox;
    public Text CurrentOnlinePlayer;

	[Header("Login Parameters")]
	public string PlayerId;
	string Password;
	public string ZoneName;
	public string RoomToJoin;

	[Header("Connection Parameters")]
	public string ServerIP;
	public int ServerPort;

	void OnEnable()
	{
		_MyProfileServerConnection = this;
	}

	void Start()
	{
		Initialize();
		// This must run before RegisterListeners, which needs smartFox to be non-null.
		CheckConnectionStatus();
		RegisterListeners();
		// The logout buttons' own scene is loaded by InputFieldsValue.OnLogOut.
		smartFox.RemoveEventListener(SFSEvent.LOGOUT, OnLogOut);
		// With an existing shared connection no CONNECTION event arrives, so the login request is
		// sent directly.
		if (!SmartFoxConnection.IsInitialized) smartFox.Connect(ServerIP, ServerPort); else SendLoginRequest();
	}

	void Update()
	{
		// SmartFox queues events until ProcessEvents is called, so without this pump no handler in
		// this class would fire.
		smartFox.ProcessEvents();
	}
	
	void CheckConnectionStatus()
	{
		if(SmartFoxConnection.IsInitialized)
		{
			smartFox = SmartFoxConnection.Connection;
			Debug.Log("SmartFox IsInitialized");
		}
		else
		{
			Debug.Log("In Not Initialized Part");
			if(smartFox == null)
			{
				smartFox = new SmartFox();
			}
		}
	}
	void Initialize()
	{
		ServerIP = ServerData._ServerIP;
		ServerPort = ServerData._ServerPort;
		Debug.Log ("PlayerName :" + UserData.user_name);
		PlayerId = UserData.user_name;
		Password = UserData.Password;
		ZoneName = ZoneAndNavigationManager._LandingZoneName;
		RoomToJoin = LandingScreenScript.TableName;
	}
	void RegisterListeners()
	{
		try
		{
			Debug.Log("Registering Listeners");
			smartFox.AddEventListener( SFSEvent.CONNECTION, OnConnection);
			smartFox.AddEventListener( SFSEvent.LOGIN, OnLogin);
			smartFox.AddEventListener( SFSEvent.LOGIN_ERROR, OnLoginError);
			smartFox.AddEventListener( SFSEvent.LOGOUT, OnLogOut);
			smartFox.AddEventListener (SFSEvent.CONNECTION_LOST,OnConnectionLost);
			smartFox.AddEventListener (SFSEvent.USER_ENTER_ROOM,OnUserEnterRoom);
			smartFox.AddEventListener (SFSEvent.USER_EXIT_ROOM,OnUserLeaveRoom);
			smartFox.AddEventListener (SFSEvent.USER_COUNT_CHANGE,OnUserCountChange);
			smartFox.AddEventListener (SFSEvent.ROOM_JOIN,OnJoinRoom);
			smartFox.AddEventListener (SFSEvent.ROOM_JOIN_ERROR,OnJoinRoomError);
			// USER_EXIT_ROOM already has OnUserLeaveRoom registered, so both handlers run for each
			// exit.
			smartFox.AddEventListener (SFSEvent.USER_EXIT_ROOM,OnUserExitRoom);

			Debug.Log("Listeners Registered");
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}
	void RemoveAllEventListeners()
	{
		try
		{
			smartFox.RemoveAllEventListeners();
		}
		catch(Exception e)
		{
			
			Debug.LogError(e.Message);
		}
	}
	
	//This event is called when the connection is trying to establish
	void OnConnection(BaseEvent e)
	{
		Debug.Log(e.Params["reason"]);
        bool success = (bool)e.Params["success"];
		string error = (string)e.Params["error"];
		
		if (success)
		{
			Debug.Log ("SuccessFully Connected");
			// The client is published only after a successful connect. Later instances then take
			// the already-initialized branch in Start.
			SmartFoxConnection.Connection=smartFox;
			SendLoginRequest();
		}
		else
		{
			Debug.Log("Error: "+error);
			UnityEngine.SceneManagement.SceneManager.LoadScene(UserData.LastLevel);
		}
	}
	void ConnectionProblem()
	{
		smartFox.RemoveAllEventListeners();
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
	}
	void OnConnectionLost(BaseEvent e)
	{
		Debug.Log("Connection Lost :" + e.Params["reason"]);
		smartFox.RemoveAllEventListeners();
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
	}
	void OnLogin(BaseEvent e)
	{
		Debug.Log(e.Params["reason"]);
		Debug.Log ("Login SuccessFul with ip " + smartFox.CurrentIp+" Current Zone "+smartFox.CurrentZone);
		
		SendJoinRoomRequest ();
	}
	void OnLoginError(BaseEvent e)
	{
		Debug.Log("Login Error :" + e.Params["reason"]);
		UnityEngine.SceneManagement.SceneManager.LoadScene(UserData.LastLevel);
	}
	//This Event is called when a new user entered the room
	void OnUserEnterRoom(BaseEvent e)
	{
		Debug.Log ("OnUserEnterRoom ");

	}
	void OnUserLeaveRoom(BaseEvent e)
	{
		Debug.Log ("OnUserLeaveRoom ");


	}
	void OnUserCountChange(BaseEvent e)
	{
		Debug.Log ("OnUserCountChange ");
		Debug.Log ("Crrent Server : "+smartFox.CurrentIp+" , Current Zone : "+smartFox.CurrentZone+" , room : "+smartFox.LastJoinedRoom);
		Debug.Log(" Crrent Player : " + (int)e.Params["uCount"]);
       
        // uCount is stored in UserData.OnlinePlayer and shown in CurrentOnlinePlayer. The cast
        // throws if the parameter is not a boxed int.
        UserData.OnlinePlayer = (int)e.Params["uCount"];
        CurrentOnlinePlayer.text = ((int)e.Params["uCount"]).ToString ();
	}
	void OnUserExitRoom(BaseEvent e)
	{
		User eventUser = (User) e.Params["user"];
		Room eventRoom = (Room)e.Params["room"];
		
		Debug.Log("User " + eventUser.Name + " Has left the room " + eventRoom.Name);
	}
	void OnJoinRoom(BaseEvent e)
	{
		Debug.Log ("Room Joined SuccessFully");
		Room newJoinedRoom = (Room)e.Params ["room"];
		

		Debug.Log ("Joining lobby room : " + newJoinedRoom.Name);

		
		Debug.Log ("Crrent Server " + smartFox.CurrentIp + " current zone " + smartFox.CurrentZone + " current room " + smartFox.LastJoinedRoom);
	}
	
	
	void OnJoinRoomError(BaseEvent e)
	{
		Debug.Log("Room Joined Error :" + e.Params["error"]);
		Debug.Log("Room Joined Error :" + e.Params["reason"]);
		UnityEngine.SceneManagement.SceneManager.LoadScene(UserData.LastLevel);
		
	}
	
	
	void OnLogOut(BaseEvent e)
	{
		Debug.Log ("Succesfully logout " );
		smartFox.RemoveAllEventListeners();
		UnityEngine.SceneManagement.SceneManager.LoadScene(UserData.LastLevel);
	}


	
	void SendLoginRequest() 
	{
		try
		{
			Debug.Log("SendLoginRequest!!!!!!!!!!!!!!");
			Debug.Log("Zone : " + smartFox.CurrentZone + " , room : " + smartFox.LastJoinedRoom);
			Debug.Log ("PlayerId "+PlayerId +" , ZoneName : "+ZoneName);
			smartFox.Send(new Sfs2X.Requests.LoginRequest(PlayerId, Password,ZoneName));
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	void SendJoinRoomRequest()
	{
		try
		{
			Debug.Log("SendJoinRoomRequest " + RoomToJoin);
			smartFox.Send(new Sfs2X.Requests.JoinRoomRequest(RoomToJoin));
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	public void SendLogoutRequest()
	{
		Debug.Log("SendLogoutRequest Current Zone : " + smartFox.CurrentZone + " ,  current room : " + smartFox.LastJoinedRoom);
		smartFox.Send(new Sfs2X.Requests.LogoutRequest());
	}

	public void OnClickLogoutBtn()
	{
		// Removing listeners first means the disconnect triggers neither OnConnectionLost nor
		// OnLogOut here.
		RemoveAllEventListeners ();
		smartFox.Disconnect ();
	}

    public void OnClickBackButton()
    {
        // Records this scene so that a later LoadScene(UserData.LastLevel) in the landing flow
        // returns here.
        UserData.LastLevel = Application.loadedLevelName;
        UnityEngine.SceneManagement.SceneManager.LoadScene("LandingScreen");
    }
}
