/*
 * Drives one multiplayer card-table scene over a SmartFox connection, from connecting and logging
 * in through live play to logging out. On enable it reuses the shared connection or creates one,
 * registers handlers, then connects or logs in directly. After login it joins the configured room.
 * Server replies are pumped in FixedUpdate and dispatched by command name in OnExtensionResponse.
 * That method fills singleton response holders (InfoResponses, TurnStatusResponse and the like)
 * and raises static parameterless events so other components read the filled holders. Outgoing
 * requests are SFSObjects sent to the last joined room. IsGotGameInfo keeps most table commands
 * ignored until a successful Info reply has arrived.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Requests;
using Sfs2X.Core;
using Sfs2X.Util;
using Sfs2X;
using Sfs2X.Entities;
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Firebase.Messaging;
using System.Net.NetworkInformation;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Awake stores the component in the static instance, so other code and this class itself reach it
/// through ConnectionAndResponseScript.instance. With more than one in a scene, the last to wake
/// wins.
/// </summary>
public class ConnectionAndResponseScript : MonoBehaviour
{


	#region Command
	/// <summary>
	/// Names of server extension commands. OnExtensionResponse matches these against the reply's
	/// cmd string, and the senders below use them as request names. A constant must equal the
	/// server's string exactly, or its case never matches.
	/// </summary>
	public const string GET_BALANCE_CMD = "GetBalance";
	public const string INFO_CMD = "Info";
	public const string JOIN_IN_CMD = "JoinIn";
	public const string PLAYERS_INFO_CMD = "PlayersInfo";
	public const string POT_COMMISSION_CMD = "PotCommission";
	public const string JACKPOT_CMD = "Jackpot";
	public const string GAME_AND_PLAYERS_INFO = "GameAndPlayersInfo";
	public const string SEAT_RESERVATION_CMD = "SeatReservation";
	public const string SEAT_CANCELLATION_CMD = "SeatCancellation";
	public const string USER_STATS_CMD = "UserStats";
	public const string BLIND_CMD = "Blind";
	public const string UPDATE_AMOUNT_OF_USER_CMD = "UpdateAmountOfUser";
	public const string PLAYER_CARDS_CMD = "PlayerCards";
	public const string TURN_STATUS_CMD = "TurnStatus";
	public const string PLAYER_BET_CMD = "PlayerBet";
	public const string BET_PLACED_CMD = "BetPlaced";
	public const string BETTING_ROUND_IS_OVER_CMD = "BettingRoundIsOver";
	public const string CHECK_REBUY_CHIP_OPTION_CMD = "CheckRebuyChipsOption";
	public const string WINNER_CMD = "Winner";
	public const string RE_BUY_CHIPS_CMD = "RebuyChips";
	public const string PLACE_3_CARDS_CMD = "Place3Cards";
	public const string PLACE_4_CARDS_CMD = "Place4Cards";
	public const string PLACE_5_CARDS_CMD = "Place5Cards";
	public const string GAME_RESTARTED_CMD = "GameRestarted";
	public const string PLAYER_COMBINATION_CMD = "PlayerCombination";
	/// <summary>
	/// Used in both directions: SendLogoutRequest and LogOutTournamentUser send it, and the
	/// LOGUT_USER case handles its reply.
	/// </summary>
	public const string LOGUT_USER = "LogoutUser";
	public const string NEW_STACK = "NewStakes";
	public const string ACTIVE_TABLE_NAME = "ActiveTableName";
	public const string USER_HISTORY_INFO = "UserHistory";
	public const string INVITE_FRIEND ="InviteFriends";
	public const string SHOW_SMILIES = "ShowSmilies";
	public const string ADD_CHIPS = "AddChips";
	public const string TOURNAMENT_WINNER = "TournamentWinner";
	#endregion


	#region Connection Declaration
	/// <summary>
	/// Assigned by CheckConnectionStatus: the shared SmartFoxConnection.Connection when one exists,
	/// otherwise a new SmartFox. OnConnection later publishes that new one as the shared
	/// connection.
	/// </summary>
	private SmartFox smartFox;
	[Header("Connection Parameters")]
	public string ServerIP;
	public int ServerPort;

	#endregion

	#region Login Declaration
	[Header("Login Parameters")]
	public string PlayerId;
	/// <summary>
	/// Read from UserData in Initialize and sent only in the LoginRequest.
	/// </summary>
	private string Password;
	public string ZoneName;
	/// <summary>
	/// Room name passed to JoinRoomRequest once login succeeds.
	/// </summary>
	public string RoomToJoin;
	

	public GameObject Loader;
	public GameObject ConfirmPopUp;
	public GameObject BuyChipPopUp;
	public GameObject AlreadyExistPopUp;
	public GameObject SettingPopUp;
	public GameObject TakeScreenShootButtopn;
	public GameObject InviteFriends;
	public GameObject GetChips;
	public GameObject ReBuyChipPopUp;
	public GameObject completReBuyChipPopUp;
	public GameObject InviteFriendProfile;
	public GameObject AddMoneyPopUp;
	public GameObject InviteFriedProfileInfo;
	public GameObject PlayerInfo;
	public GameObject InviteFriendsPanel;
	public GameObject connectionLostPopup;
	public GameObject gameStatsButton;
	public GameObject chatButtons;
	public GameObject redBG;
	public Text LoaderText;
	private GameObject AudioPlayer;
	/// <summary>
	/// Set by the first SendLogoutRequest and never cleared in this class. Later calls on the same
	/// instance send nothing.
	/// </summary>
	private bool logoutSent;
	/// <summary>
	/// Set true when SendLogoutRequest starts a logout, and set false when the LogoutUser reply is
	/// handled or LogOutTournamentUser runs.
	/// </summary>
	public bool LogoutClickFlag;
	/// <summary>
	/// Set by OnJoinRoomError before it logs out. OnLogOut consumes it to delay the scene change by
	/// three seconds through ExitOnRoomError.
	/// </summary>
	private bool RoomJoinFailed;
	[Header("Events and Delegates Declarations")]
	public static ConnectionAndResponseScript instance;
	/// <summary>
	/// Holds the server's canRebuy answer. While it is true, later CheckRebuyChipsOption replies
	/// are ignored. OnClickOkForReBuyChips and GameRestarted clear it.
	/// </summary>
	public bool CanBuyChip;
	/// <summary>
	/// Makes the "rebuy finished" popup appear at most once for this instance, however many
	/// negative rebuy checks arrive.
	/// </summary>
	private bool RebuyOptionCompletedPopUpShown;
	/// <summary>
	/// Static, so other scripts can read the table kind without a reference. Awake sets it from the
	/// gameplay zone.
	/// </summary>
	public static bool isPrivateTable;
	public static bool isTournament;
	public GameObject PendingFriendRequestPopUp;
	public GameObject PendingFriendRequestNoti;
	public Text RequestNumbers;
	/// <summary>
	/// Becomes true only inside a successful Info reply and is never reset here. Until then most
	/// command cases return at once, so the response holders keep their earlier values.
	/// </summary>
	private bool IsGotGameInfo;

    #region addmoneyvariable

	[Header("Add Money")]
	public Slider addMoneySlider; 
	public InputField accountBalanceInput;
	public InputField requestAmountInput;

	#endregion

	[Header("Tournament popups")]
	public GameObject tournamentLostPopup;
	public GameObject tournamentWinnerPopup;
	public Text tournamentWinnerPopupText;

    #endregion

    #region Events and Delegates Declarations
    /// <summary>
    /// OnExtensionResponse raises each event only after copying the reply into the matching holder.
    /// Subscribers read the holder rather than event arguments. Each event is raised inside a try
    /// block, so an exception in a subscriber is logged and the rest of that case is skipped.
    /// </summary>
    public static event InfoAssigned OnInfoAssigned;
	public static event GetBalanceAssigned OnGetBalanceAssigned;
	public static event PlayeresInfoAssigned OnPlayeresInfoAssigned;
	public static event JackPotAssigned OnJackPotAssigned;
	public static event GameAndPlayersInfoAssigned OnGameAndPlayersInfoAssigned;
	public static event OnSeatReservation OnSeatReservationAssigned;
	public static event OnSeatCancellation OnSeatCancellationAssigned;
	public static event OnJoinIn OnJoinInResponseAssigned;
	public static event OnUserStats OnUserStatsAssigned;
	public static event OnBlindResponse OnBlindResponseAssigned;
	public static event OnUpdateAmountOfUserResponse OnUpdateAmountOfUserAssigned;
	public static event OnPlayerCardsResponse OnPlayerCardAssigned;
	public static event OnTurnStatusResponse OnTurnStatusAssigned;
	public static event OnPlayerBetResponse OnPlayerBetResponseAssigned;
	public static event OnBettingRoundIsOver OnBettingRoundIsOverResponse;
	public static event OnWinner OnWinnerAssigned;
	public static event OnCommunityCards OnCommunityCardsAssigned;
	public static event OnPlayerCombination OnPlayerCombinationAssigned;
	public static event OnAtiveTableName OnAtiveTableNameAssigned;

	#endregion


	/// <summary>
	/// Derives the static table flags from the zone name. A zone equal to _PrivateTableZoneName
	/// gives private=true and tournament=false. One equal to _TournamentZone gives private=false
	/// and tournament=true. Any other zone leaves both false.
	/// </summary>
	private void Awake()
	{
		
		instance = this;
		if (ZoneAndNavigationManager._GamePlayZone == ZoneAndNavigationManager._PrivateTableZoneName)
		{
            isPrivateTable = true;
			isTournament = false;

		}
		else
		{
            isPrivateTable = false;

			if (ZoneAndNavigationManager._GamePlayZone == ZoneAndNavigationManager._TournamentZone)
			{
				isTournament = true;
			}
			else
			{
				isTournament = false;
			}

		}

	}

	/// <summary>
	/// Order matters here. Initialize fills the endpoint and credentials, CheckConnectionStatus
	/// picks the SmartFox instance, and only then can listeners be attached to it. An
	/// already-initialized shared connection skips Connect and logs in at once, because its
	/// CONNECTION event has already fired.
	/// </summary>
	void OnEnable()
	{
		// Looked up by object name and may be null. Every sound call below checks it first.
		AudioPlayer = GameObject.Find("SoundHandler");
		// Paired with the unsubscribe in OnDisable, so a disabled table does not react to a forced
		// logout.
		CheckAppSuspension.ForceLogout += AppSuspended;

		try
		{
			Loader.SetActive(true);
			Initialize();
			CheckConnectionStatus();
			RegisterListeners();

			if (!SmartFoxConnection.IsInitialized)
			{
				// The result comes back asynchronously as a CONNECTION event, handled by
				// OnConnection once FixedUpdate pumps events.
				smartFox.Connect(ServerIP, ServerPort);
				UnityEngine.Debug.Log("Sending Connection Request");
			}
			else
			{
				Debug.Log("Already Connected");
				SendLoginRequest();
			}


		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}

	}
	/// <summary>
	/// Logs out only while the shared connection is live. The logoutSent guard stops a second
	/// LogoutUser when AppSuspended has already sent one.
	/// </summary>
	void OnDisable()
	{
		CheckAppSuspension.ForceLogout -= AppSuspended;
		if (SmartFoxConnection.IsInitialized && smartFox.IsConnected)
		{
			SendLogoutRequest();
		}
	}

	/// <summary>
	/// Setting NavigateToScene first makes OnLogOut load SplashScene instead of LandingScreen once
	/// the server confirms logout.
	/// </summary>
	void AppSuspended()
	{
		NavigateToScene = "SplashScene";
		SendLogoutRequest();
	}

	/// <summary>
	/// ProcessEvents hands queued SmartFox events to the handlers registered in RegisterListeners.
	/// Every handler in this class therefore runs from this FixedUpdate call, at the physics tick
	/// rate.
	/// </summary>
	void FixedUpdate ()
	{
		
			if (Input.GetKeyDown (KeyCode.Escape)) {
				OnBackButtonClick ();
			}
			if (smartFox != null) {
				smartFox.ProcessEvents ();
			}

	}

	/// <summary>
	/// Attaches handlers to whichever SmartFox CheckConnectionStatus chose. USER_EXIT_ROOM is
	/// registered twice, so both OnUserLeaveRoom and OnUserExitRoom run for every room exit.
	/// Handlers are removed wholesale on connection loss and on logout.
	/// </summary>
	void RegisterListeners()

	{
		try
		{
			Debug.Log("Registering Listeners");
			smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
			smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
			smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
			smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogOut);
			smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
			smartFox.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUserEnterRoom);
			smartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserLeaveRoom);
			smartFox.AddEventListener(SFSEvent.USER_COUNT_CHANGE, OnUserCountChange);
			smartFox.AddEventListener(SFSEvent.ROOM_JOIN, OnJoinRoom);
			smartFox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnJoinRoomError);
			smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
			smartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
			smartFox.AddEventListener(SFSEvent.PUBLIC_MESSAGE, OnPublicMessage);
		}
		catch (Exception e)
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
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}
	/// <summary>
	/// Prefers the connection kept in SmartFoxConnection across scenes. A new SmartFox is created
	/// only when none is shared and this component has none yet.
	/// </summary>
	void CheckConnectionStatus()
	{
		if (SmartFoxConnection.IsInitialized)
		{
			smartFox = SmartFoxConnection.Connection;
		}
		else
		{
			if (smartFox == null)
			{
				smartFox = new SmartFox();

			}
		}
	}
	/// <summary>
	/// Sends a public chat line to the current room. The server echoes it as PUBLIC_MESSAGE, which
	/// OnPublicMessage shows.
	/// </summary>
	public void SendMessage(string message)
	{

		smartFox.Send(new PublicMessageRequest(message));
	}

	/// <summary>
	/// Reached from OnConnection after a fresh connect, or straight from OnEnable on a reused
	/// connection. A successful reply leads to OnLogin and the room join.
	/// </summary>
	void SendLoginRequest()
	{
		try
		{
			
			Debug.Log("ZoneName : " + ZoneName + ", ZoneAndNavigationManager._GamePlayZone : " + ZoneAndNavigationManager._GamePlayZone);
			smartFox.Send(new LoginRequest(PlayerId, Password, ZoneName));
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}
	
	/// <summary>
	/// The logoutSent flag is never cleared, so only the first call on this instance does anything. It
	/// sends LogoutUser to the server extension. Two seconds later it always sends a plain SmartFox
	/// logout, whether or not the LogoutUser reply has come back.
	/// </summary>
	public void SendLogoutRequest()
	{

		if (!logoutSent)
		{
			logoutSent = true;
			LogoutClickFlag=true;
			ISFSObject dataObject = new SFSObject ();
			// Goes to the last joined room, and the reply is handled by the LOGUT_USER case.
			smartFox.Send (new ExtensionRequest (LOGUT_USER, dataObject, smartFox.LastJoinedRoom));
			// Invoke finds the method by its string name, so renaming SendForceFullyLogoutRequest
			// would silently disable this fallback.
			Invoke ("SendForceFullyLogoutRequest", 2.0f);
		}
	}
	/// <summary>
	/// Unlike SendLogoutRequest, this skips the logoutSent guard and the two-second fallback. It also
	/// clears LogoutClickFlag, so only the server's LogoutUser reply decides what happens next.
	/// </summary>
	public void LogOutTournamentUser()
	{
		LogoutClickFlag =false;
		ISFSObject dataObject = new SFSObject();
		UnityEngine.Debug.Log("Sending LogoutUser Req From LogOutTournamentUser");
		smartFox.Send(new ExtensionRequest(LOGUT_USER, dataObject, smartFox.LastJoinedRoom));
	}


	/// <summary>
	/// Sends a plain SmartFox logout. The resulting LOGOUT event reaches OnLogOut, which clears
	/// listeners and changes scene. Several paths call it: the two-second fallback, a negative
	/// LogoutUser reply, this client leaving the room and a room join error.
	/// </summary>
	public void SendForceFullyLogoutRequest()
	{
		Debug.Log("SendForceFullyLogoutRequest from smart fox");
		smartFox.Send(new LogoutRequest());
	}
	/// <summary>
	/// Leaves the last joined room. When the matching USER_EXIT_ROOM for this client arrives,
	/// OnUserLeaveRoom follows up with a plain logout.
	/// </summary>
	public void SendLeaveRoomRequest()
	{
		Debug.Log("Sending SendLeaveRoomRequest From " + smartFox.LastJoinedRoom);
		smartFox.Send(new LeaveRoomRequest(smartFox.LastJoinedRoom));
	}

	public void SendJoinRoomRequest()
	{
		Debug.Log("Sending room join request from  Current Zone : " + smartFox.CurrentZone + " , Sending Room Join Request to :" + RoomToJoin);
		try
		{
			// Null password, -1 so no earlier room is left, and true to join as a spectator.
			// Success arrives at OnJoinRoom and failure at OnJoinRoomError.
			smartFox.Send(new JoinRoomRequest(RoomToJoin,null,-1, true));
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	/// <summary>
	/// Sends only when the last Info reply reported authenticationStatus true. Before any Info
	/// reply, the flag holds whatever InfoResponses starts with. The answer is handled by the
	/// GET_BALANCE_CMD case.
	/// </summary>
	public void RequestGetBalanceInfo(int SeatNumber)
	{
		try
		{
			if (InfoResponses.instance.AuthenticationStatus)
			{
				ISFSObject dataObject = new SFSObject();
				dataObject.PutInt("seatNumber", SeatNumber);
				smartFox.Send(new ExtensionRequest(GET_BALANCE_CMD, dataObject, smartFox.LastJoinedRoom));
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}


	}

	/// <summary>
	/// Clears any open table message first, then sends the buy-in as a double even though it
	/// arrives as an int. The reply is handled by the JOIN_IN_CMD case.
	/// </summary>
	public void SendJoinInRequest(int amountToPlayWith, int seatNumber)
	{
		try
		{
			if (TableManager.instance.MessagePopUp.activeSelf)
			{
				TableManager.instance.HideMessagePopUp();
			}

			ISFSObject dataObject = new SFSObject();
			dataObject.PutDouble("gameAmt", amountToPlayWith);
			dataObject.PutInt("seatNumber", seatNumber);
			smartFox.Send(new ExtensionRequest(JOIN_IN_CMD, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	/// <summary>
	/// Releases a seat by number. The server's answer fills SeatCancellationResponse and raises
	/// OnSeatCancellationAssigned.
	/// </summary>
	public void SendSeatCancellationRequest(int SeatNumber)
	{
		try
		{
			ISFSObject dataObject = new SFSObject();
			dataObject.PutInt("seatNumber", SeatNumber);
			smartFox.Send(new ExtensionRequest(SEAT_CANCELLATION_CMD, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}


	/// <summary>
	/// Sends the chosen action name and amount. The matching BetPlaced reply changes nothing here;
	/// the table state updates only through the other command cases.
	/// </summary>
	public void SendBetTypeRequest(string BetType, double BetAmount)
	{
		try
		{
			ISFSObject dataObject = new SFSObject();
			dataObject.PutUtfString("BetType", BetType);
			dataObject.PutDouble("Bet", BetAmount);
			smartFox.Send(new ExtensionRequest(BET_PLACED_CMD, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// Asks for another player's history. The reply is routed to ShowInviteFriendProfile.
	/// </summary>
	public void GetUserHistory(string userName)
	{
		try
		{
			ISFSObject dataObject = new SFSObject();
			dataObject.PutUtfString("userName", userName);
			smartFox.Send(new ExtensionRequest(USER_HISTORY_INFO, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// senderUserId comes from int.Parse on the stored id. A non-numeric id throws FormatException,
	/// which is caught and logged, so nothing is sent. tableId is always 0.
	/// </summary>
	public void InviteFriend(int receiverID)
	{
		try
		{
			ISFSObject dataObject = new SFSObject();
			dataObject.PutInt("senderUserId", int.Parse(UserData.user_id));
			dataObject.PutInt("tableId", 0);
			dataObject.PutInt("receiverUserId", receiverID);
			smartFox.Send(new ExtensionRequest(INVITE_FRIEND, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// Appends ".png" to the given name, so "smile" is sent as "smile.png". The SHOW_SMILIES reply
	/// carries it back with the sender's user name.
	/// </summary>
	public void ShowSmilies(string nameOfSmilies)
	{
		try
		{
			ISFSObject dataObject = new SFSObject();
			dataObject.PutUtfString("smilies", nameOfSmilies+".png");
			smartFox.Send(new ExtensionRequest(SHOW_SMILIES, dataObject, smartFox.LastJoinedRoom));
		}
		catch (Exception e)
		{
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// Disconnects on quit. A failure here, such as smartFox never having been assigned, is caught
	/// and logged.
	/// </summary>
	void OnApplicationQuit()
	{
		try
		{
			if (smartFox.IsConnected)
			{
				smartFox.Disconnect ();
			}
		}
		catch (Exception e)
		{
			Debug.Log("loginFlag in OnApplicationQuit : " + e.Message);
		}
	}

	/// <summary>
	/// On success the connection is published to SmartFoxConnection so later scenes reuse it, and
	/// login follows. On failure only the error is logged, and the loader stays up.
	/// </summary>
	private void OnConnection(BaseEvent e)
	{
		bool success = (bool)e.Params["success"];
		string error = (string)e.Params["error"];

		if (success)
		{
			Debug.Log("SuccessFully Connected");
			SmartFoxConnection.Connection = smartFox;
			SendLoginRequest();
		}
		else
		{

			Debug.Log("Error: " + error);
		}
	}

	/// <summary>
	/// Drops every handler so nothing on the dead connection fires again, shows the popup, then
	/// after two seconds ForceToLogin loads LoginScene.
	/// </summary>
	private void OnConnectionLost(BaseEvent e)
	{
		Debug.Log("Connection Lost :" + e.Params["reason"]);
		smartFox.RemoveAllEventListeners();
		connectionLostPopup.SetActive(true);
		Invoke("ForceToLogin",2);
	}

	private void ForceToLogin()
	{
		SceneManager.LoadScene ("LoginScene");
	}
	/// <summary>
	/// Login success always moves straight on to joining RoomToJoin.
	/// </summary>
	private void OnLogin(BaseEvent e)
	{
			SendJoinRoomRequest();
	
	}

	private void OnLoginError(BaseEvent e)
	{
		Debug.Log("Login Error :" + e.Params["reason"]);

	}
	/// <summary>
	/// All handlers are removed before the scene change, so this component no longer reacts to the
	/// shared connection. After a room join failure the change waits three seconds. Otherwise it
	/// happens at once, using NavigateToScene when set.
	/// </summary>
	private void OnLogOut(BaseEvent e)
	{
		Debug.Log("User  Has left the Zone " + smartFox.CurrentZone);
		smartFox.RemoveAllEventListeners();
		if (RoomJoinFailed)
		{
			RoomJoinFailed = false;
			Invoke("ExitOnRoomError", 3.0f);
		}
		else
		{
			if (NavigateToScene == string.Empty)
			{
				SceneManager.LoadScene("LandingScreen");
			}
			else
			{
				SceneManager.LoadScene(NavigateToScene);
			}
		}


	}

	void OnUserEnterRoom (BaseEvent e)
	{
	}

	/// <summary>
	/// Reacts only when the user leaving is this client, matched by name against PlayerId. That
	/// completes the leave-room step of the LogoutUser flow with a plain logout.
	/// </summary>
	void OnUserLeaveRoom (BaseEvent e)
	{
		User userLeftRoom = ( User ) e.Params [ "user" ];
		if(userLeftRoom.Name == PlayerId)
		{
			SendForceFullyLogoutRequest();
		}

	}

	void OnUserCountChange (BaseEvent e)
	{
	}

	void OnUserExitRoom (BaseEvent e)
	{
		User userLeftRoom = ( User ) e.Params [ "user" ];
		Room room = ( Room ) e.Params [ "room" ];
		Debug.Log("User " +userLeftRoom.Name+" Has left the room "+room.Name);
	}



	/// <summary>
	/// Only logs the joined room; no table request is sent from here.
	/// </summary>
	void OnJoinRoom(BaseEvent e) 
	{
		Room room = ( Room ) e.Params [ "room" ];
		Debug.Log("Joined lobby room : "+room.Name);

	}

	/// <summary>
	/// The flag must be set before the logout is sent, because OnLogOut reads it to keep the "Room
	/// does not exist" text on screen for three seconds before leaving.
	/// </summary>
	void OnJoinRoomError(BaseEvent e)
	{
		LoaderText.text = "Room does not exist";
		RoomJoinFailed = true;
		SendForceFullyLogoutRequest();
		Debug.Log("Room Joined Error :" + e.Params["error"]);
		Debug.Log("Room Joined Error :" + e.Params["reason"]);
		Debug.Log("Curreetn Zone : " + smartFox.CurrentZone);
	}

	/// <summary>
	/// Each chat line is stored as "sender : message" and shown at the sender's seat. This happens
	/// only while the BlockChat preference is 0, its default. Any other stored value hides incoming
	/// chat.
	/// </summary>
	void OnPublicMessage(BaseEvent evt) {
		User sender = (User)evt.Params["sender"];
		string message = (string)evt.Params["message"];

		string MessageText = sender.Name+" : "+message;
		if (PlayerPrefs.GetInt("BlockChat", 0) == 0) {
			instance.MessageList.Add (MessageText);
			TableManager.instance.ShowPlayerMessage(sender.Name, message);
		}
	}

	/// <summary>
	/// Makes the same scene choice as OnLogOut. It runs three seconds after a logout caused by a
	/// failed room join.
	/// </summary>
	void ExitOnRoomError()
	{
		Debug.Log("Current Zone when change scene  : " + smartFox.CurrentZone);


		if (NavigateToScene == string.Empty)
		{
			SceneManager.LoadScene("LandingScreen");
		}
		else
		{
			SceneManager.LoadScene(NavigateToScene);
		}
	}

	/// <summary>
	/// Dispatches every extension reply by its cmd string. CustomLogger dumps each reply first.
	/// Commands with no case are ignored. Inside the switch, "return" and "break" both end the
	/// method.
	/// </summary>
	void OnExtensionResponse(BaseEvent e)
	{
		SFSObject data = (SFSObject)e.Params["params"];
		string cmd = (string)e.Params["cmd"];
		CustomLogger.DumpDetails(cmd, data);

		switch (cmd)
		{
			case INFO_CMD:
				try
				{
					// A false dbResult leaves IsGotGameInfo unset, so all gated commands keep
					// being ignored and only the loader text changes.
					if (data.GetBool("dbResult"))
					{
						// Set first, so later commands are processed even if a read further down
						// this block throws.
						IsGotGameInfo = true;
						InfoResponses.instance.PlayersAvtar = data.GetUtfStringArray("playersAvtar");
						PlayersInfoResponses.instance.PlayersAvtar = InfoResponses.instance.PlayersAvtar;
						InfoResponses.instance.MaxPlyer = data.GetInt("maxPlayers");
						BettingRoundIsOverResponse.isBettingRoundOver = false;
						InfoResponses.instance.PlayersID = data.GetIntArray("playersID");
						InfoResponses.instance.PlayerType = data.GetBoolArray("playerType");
						InfoResponses.instance.PlayersName = data.GetUtfStringArray("playersName");
						InfoResponses.instance.GameStarted = data.GetBool("gameStarted");
						InfoResponses.instance.AuthenticationStatus = data.GetBool("authenticationStatus");
						InfoResponses.instance.GameName = data.GetUtfString("gameName");
						InfoResponses.instance.GameTableType = data.GetUtfString("gameTableType");
						InfoResponses.instance.BigBlind = data.GetDouble("bigBlind");
						InfoResponses.instance.GameType = data.GetUtfString("gameType");
						InfoResponses.instance.PlayersAmount = data.GetDoubleArray("playersAmount");
						InfoResponses.instance.CardDistributed = data.GetBool("cardsDistributed");
						InfoResponses.instance.MoneyType = data.GetUtfString("moneyType");
						InfoResponses.instance.GameTableOwner = data.GetUtfString("gameTableOwner");
						InfoResponses.instance.SmallBlind = data.GetDouble("smallBlind");
						InfoResponses.instance.FoldedPlayers = data.GetUtfStringArray("foldedPlayers");
						InfoResponses.instance.Seat_hold_time = data.GetInt("seat_hold_time");
						InfoResponses.instance.BettingTimer = data.GetInt("bettingTimer");
						InfoResponses.instance.WhoIsDealer = data.GetInt("whoIsDealer");
						// Outside tournaments, the popup opens when this user's name already
						// appears among the listed players. In tournaments the invite and
						// get-chips controls are hidden instead.
						if (data.GetUtfString("gameTableType") != TableManager.TOURNAMENT)
						{
							for (int i = 0; i < InfoResponses.instance.PlayersName.Length; i++)
							{

								if (InfoResponses.instance.PlayersName[i] == UserData.user_name)
								{
									AlreadyExistPopUp.SetActive(true);
								}

							}
						}
						else
						{
							InviteFriends.SetActive(false);
							GetChips.SetActive(false);
						}

						OnInfoAssigned();
						// A player joining mid-hand gets every state shown again. Each player ID
						// receives the placeholder card value "0,0", so 3 IDs give 3 entries. The
						// community cards, pots and each player's bet follow.
						if (InfoResponses.instance.GameStarted && InfoResponses.instance.CardDistributed)
						{
							PlayerCardsResponse.instance.Cards = new string[InfoResponses.instance.PlayersID.Length];
							for (int i = 0; i < InfoResponses.instance.PlayersID.Length; i++)
							{
								PlayerCardsResponse.instance.Cards[i] = "0,0";

							}

							OnPlayerCardAssigned();
							CommunityCardManager.instance.CommunityCards = data.GetIntArray("communityCards");
							OnCommunityCardsAssigned();
							TableManager.instance.DisplayPot();
							TableManager.instance.DisplayCommisionPot();
							UpdateAmountOfUserResponse.instance.PotAmount = data.GetDouble("potAmount");
							UpdateAmountOfUserResponse.instance.PotComissionAmount = data.GetDouble("previous_pot");
							TableManager.instance.AssignPotAmount(UpdateAmountOfUserResponse.instance.PotAmount);
							TableManager.instance.AssignRemainingAmtAfterDetect(UpdateAmountOfUserResponse.instance.PotAmount);
							TableManager.instance.AssignPotComissionAmount(UpdateAmountOfUserResponse.instance.PotComissionAmount);
							PlayerBetResponse.instance.PlayerBets = data.GetDoubleArray("playerBets");
							PlayerBetResponse.instance.PlayersName = data.GetUtfStringArray("playerNames");

							// Raises the bet event once per listed name, setting PlacedByName
							// before each call so subscribers handle one player at a time. For the
							// names ["a","b"], two events fire, first with "a" and then with "b".
							for (int i = 0; i < data.GetUtfStringArray("playerNames").Length; i++)
							{
								PlayerBetResponse.instance.PlacedByName = data.GetUtfStringArray("playerNames")[i];
								OnPlayerBetResponseAssigned();
							}

						}

						DownloadProfilePic(data.GetUtfStringArray("playersAvtar"));

					}
					else
					{
						LoaderText.text = "Some problem to fetch info , please try again !";
					}
				}
				catch (Exception e1)
				{
					Debug.LogError("Get some excepetion : " + e1.Message + "\nStack Trace : " + e1.StackTrace);
				}

				break;

			// Unlike most cases, the Info check wraps the work instead of returning. A low-balance
			// reply opens the buy-chips popup before subscribers run.
			case GET_BALANCE_CMD:
				try
				{
					if (IsGotGameInfo)
					{
						GetBalanceResponses.instance.LowBal = data.GetBool("lowBal");
						GetBalanceResponses.instance.MinAmount = data.GetDouble("minAmount");
						GetBalanceResponses.instance.AuthenticationStatus = data.GetBool("authenticationStatus");
						GetBalanceResponses.instance.MaxAmount = data.GetDouble("maxAmount");
						GetBalanceResponses.instance.UserAmount = data.GetDouble("userAmount");
						if (data.GetBool("lowBal"))
						{
							ShowBuyChipPopUp();
						}
						OnGetBalanceAssigned();
					}

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			// The join sound plays before parsing, so it sounds even if a read below throws.
			case PLAYERS_INFO_CMD:
				 // Table commands received before a successful Info reply are dropped, and their
				 // data is not kept for later.
				 if (!IsGotGameInfo)
				    return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("UserEnterSound");
				try
				{
					PlayersInfoResponses.instance.PlayersID = data.GetIntArray("playersID");
					PlayersInfoResponses.instance.Status = data.GetBool("status");
					PlayersInfoResponses.instance.PlayerType = data.GetBoolArray("playerType");
					PlayersInfoResponses.instance.PlayersAvtar = data.GetUtfStringArray("playersAvtar");
					InfoResponses.instance.PlayersAvtar = PlayersInfoResponses.instance.PlayersAvtar;
					PlayersInfoResponses.instance.PlayersName = data.GetUtfStringArray("playersName");
					PlayersInfoResponses.instance.GameRestarted = data.GetBool("gameRestarted");
					PlayersInfoResponses.instance.IsWaitingListPlayer = data.GetBool("isWaitingListPlayer");
					PlayersInfoResponses.instance.PlayersAmount = data.GetDoubleArray("playersAmount");
					PlayersInfoResponses.instance.CardDistributed = data.GetBool("cardDistributed");
					PlayersInfoResponses.instance.FoldedPlayers = data.GetUtfStringArray("foldedPlayers");
					InfoResponses.instance.FoldedPlayers = data.GetUtfStringArray("foldedPlayers");
					if (data.GetUtfStringArray("lowFundPlayers") != null)
					{	
						PlayersInfoResponses.instance.LowFundPlayers = data.GetUtfStringArray("lowFundPlayers");

					}
					else
						{
						PlayersInfoResponses.instance.LowFundPlayers = null;

					}
					PlayersInfoResponses.instance.SitOutNextHand = data.GetUtfStringArray("sitOutNextHand");
					PlayersInfoResponses.instance.LowFundPlayerSeat = data.GetIntArray("lowFundPlayerSeat");
					PlayersInfoResponses.instance.ObserveNextHand = data.GetUtfStringArray("observeNextHand");
					if (data.GetUtfStringArray("inactiveUsers") != null)
					{
						PlayersInfoResponses.instance.InactiveUsers = data.GetUtfStringArray("inactiveUsers");
					}
					else
					{
						PlayersInfoResponses.instance.InactiveUsers = null;
					}
					OnPlayeresInfoAssigned();
					TableManager.instance.DisableSeatMeIconWhenPLayerSit();
					DownloadProfilePic(data.GetUtfStringArray("playersAvtar"));
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;
			case JOIN_IN_CMD:
				if (!IsGotGameInfo)
					
					return;
				try
				{
					// Nothing is stored or raised on a failed join. On success the chat buttons
					// appear unless chat is blocked.
					if (data.GetBool("status"))
					{
					
						JoinInResponse.instance.Status = data.GetBool("status");
						JoinInResponse.instance.AuthenticationStatus = data.GetBool("authenticationStatus");
						OnJoinInResponseAssigned();
							if (PlayerPrefs.GetInt("BlockChat", 0) == 0) {
								chatButtons.SetActive (true);
							}
						
					}
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;


			case JACKPOT_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					JackPotResponse.instance.JackpotAmt = data.GetDouble("JackpotAmt");
					OnJackPotAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case GAME_AND_PLAYERS_INFO:
				if (!IsGotGameInfo)
					return;
				try
				{
					// The avatar list is copied into three holders so every view that reads
					// avatars agrees.
					GameAndPlayersInfoResponses.instance.PlayersID = data.GetIntArray("playersID");
					GameAndPlayersInfoResponses.instance.TableName = data.GetUtfString("tableName");
					GameAndPlayersInfoResponses.instance.Status = data.GetBool("status");
					GameAndPlayersInfoResponses.instance.PlayerType = data.GetBoolArray("playerType");
					GameAndPlayersInfoResponses.instance.PlayersAvtar = data.GetUtfStringArray("playersAvtar");
					InfoResponses.instance.PlayersAvtar = GameAndPlayersInfoResponses.instance.PlayersAvtar;
					PlayersInfoResponses.instance.PlayersAvtar = data.GetUtfStringArray("playersAvtar");
					GameAndPlayersInfoResponses.instance.PlayersName = data.GetUtfStringArray("playersName");
					GameAndPlayersInfoResponses.instance.RefillAfterTimer = data.GetIntArray("refillAfterTimer");
					GameAndPlayersInfoResponses.instance.LowFundPlayers = data.GetUtfStringArray("lowFundPlayers");
					GameAndPlayersInfoResponses.instance.BigBlind = data.GetDouble("bigBlind");
					GameAndPlayersInfoResponses.instance.GameType = data.GetUtfString("gameType");
					GameAndPlayersInfoResponses.instance.PlayersAmount = data.GetDoubleArray("playersAmount");
					GameAndPlayersInfoResponses.instance.MoneyType = data.GetUtfString("moneyType");
					GameAndPlayersInfoResponses.instance.SmallBlind = data.GetDouble("smallBlind");

					OnGameAndPlayersInfoAssigned();
					TableManager.instance.DisableSeatMeIconWhenPLayerSit();
					DownloadProfilePic(data.GetUtfStringArray("playersAvtar"));
					// Hiding and then re-enabling leaves the chat buttons visible only when this
					// player is listed as a seated player.
					DisableChatButtons();
					EnableChatButtons();

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case SEAT_RESERVATION_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					SeatReservationResponse.instance.ReservationStatus = data.GetBool("reservationStatus");

					// The reservation event is raised only when the reservation succeeded and the
					// last balance reply did not report a low balance.
					if (data.GetBool("reservationStatus"))
					{
						SeatReservationResponse.instance.User_name = data.GetUtfString("user_name");
						SeatReservationResponse.instance.User_avtar = data.GetUtfString("user_avtar");
						SeatReservationResponse.instance.SeatNumber = data.GetInt("seatNumber");
						if (!GetBalanceResponses.instance.LowBal)
						{
							OnSeatReservationAssigned();

						}
					}

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;
			case SEAT_CANCELLATION_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					// Both fields are stored before the event, so subscribers can check
					// cancellationStatus for the given seat.
					SeatCancellationResponse.instance.SeatNumber = data.GetInt("seatNumber");
					SeatCancellationResponse.instance.CancellationStatus = data.GetBool("cancellationStatus");
					OnSeatCancellationAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case USER_STATS_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					// All seven arrays are replaced together before the event, so subscribers see
					// one consistent stats snapshot.
					UserStatsResponse.instance.UserNames = data.GetUtfStringArray("userNames");
					UserStatsResponse.instance.SmallBlindInfo = data.GetUtfStringArray("smallBlindInfo");
					UserStatsResponse.instance.GamesWonAfterShowdownInfo = data.GetUtfStringArray("gamesWonAfterShowdownInfo");
					UserStatsResponse.instance.GamesWonWithoutShowdownInfo = data.GetUtfStringArray("gamesWonWithoutShowdownInfo");
					UserStatsResponse.instance.OtherPositionInfo = data.GetUtfStringArray("otherPositionInfo");
					UserStatsResponse.instance.BigBlindInfo = data.GetUtfStringArray("bigBlindInfo");
					UserStatsResponse.instance.GamesPlayedInfo = data.GetUtfStringArray("gamesPlayedInfo");
					OnUserStatsAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}


				break;

			case BLIND_CMD:
				if (!IsGotGameInfo)
					return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("ChipEnterSound");
				try
				{
					BlindResponses.instance.SmallBlindPlacedBy = data.GetUtfString("smallBlindPlacedBy");
					BlindResponses.instance.BigBlindPlacedBy = data.GetUtfString("bigBlindPlacedBy");
					BlindResponses.instance.PlaceBlind = data.GetBool("placeBlind");
					BlindResponses.instance.SmallBlind = data.GetDouble("SmallBlind");
					BlindResponses.instance.BigBlind = data.GetDouble("BigBlind");


					// Adds the big blind line before the small blind line.
					TableManager.instance.AddStats(BlindResponses.instance.BigBlindPlacedBy + " placed big blind");
					TableManager.instance.AddStats(BlindResponses.instance.SmallBlindPlacedBy + " placed small blind");
					try
					{
						// Takes the first nonzero entry: [0,0,3,0] gives 3. If every entry is 0,
						// WhoIsDealer keeps its previous value. If reading whoIsDealer as an int
						// array throws, it is read as a single int instead.
						for (int i = 0; i < data.GetIntArray("whoIsDealer").Length; i++)
						{
							if (data.GetIntArray("whoIsDealer")[i] != 0)
							{
								BlindResponses.instance.WhoIsDealer = data.GetIntArray("whoIsDealer")[i];
								break;
							}
						}
					}
					catch (Exception)
					{
						BlindResponses.instance.WhoIsDealer = data.GetInt("whoIsDealer");
					}
					OnBlindResponseAssigned();
					if(AudioPlayer!=null)
						AudioPlayer.GetComponent<SoundManager> ().PlaySound ("GameStartSound");
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
					Debug.LogError(ex.StackTrace);
				}

				break;

			case UPDATE_AMOUNT_OF_USER_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					// The commission value shown comes from previous_pot and is pushed to the
					// table before subscribers hear about the new amounts.
					UpdateAmountOfUserResponse.instance.PotAmount = data.GetDouble("potAmount");
					UpdateAmountOfUserResponse.instance.PotComissionAmount = data.GetDouble("previous_pot");
					UpdateAmountOfUserResponse.instance.PlayersAmount = data.GetDoubleArray("playersAmount");
					TableManager.instance.AssignPotComissionAmount(UpdateAmountOfUserResponse.instance.PotComissionAmount);
					TableManager.instance.DisplayCommisionPot();
					OnUpdateAmountOfUserAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case PLAYER_CARDS_CMD:
				if (!IsGotGameInfo)
					return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("CardDistributeSound");
				try
				{
					// Replaces the whole card array, including the placeholder entries written by
					// the Info case.
					PlayerCardsResponse.instance.Cards = data.GetUtfStringArray("cards");
					OnPlayerCardAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case TURN_STATUS_CMD:
				if (!IsGotGameInfo)
					return;
				// The timer sound plays only when the turn belongs to this user's name.
				if (data.GetUtfString("whoseTurn") == UserData.user_name&&AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("TimerSound");
				try
				{
					TurnStatusResponse.instance.Counter = data.GetInt("counter");
					TurnStatusResponse.instance.CurrentBet = data.GetDouble("currentBet");
					TurnStatusResponse.instance.IsBet = data.GetBool("isBet");
					TurnStatusResponse.instance.WhoseTurn = data.GetUtfString("whoseTurn");
					TurnStatusResponse.instance.AllInAllowed = data.GetBool("allInAllowed");
					TurnStatusResponse.instance.MinRaiseValue = data.GetDouble("minRaiseValue");
					TurnStatusResponse.instance.CheckAllowed = data.GetBool("checkAllowed");
					TurnStatusResponse.instance.RaiseAllowed = data.GetBool("raiseAllowed");
					TurnStatusResponse.instance.RaiseValue = data.GetDouble("raiseValue");
					TurnStatusResponse.instance.BankruptcyCall = data.GetBool("bankruptcyCall");
					OnTurnStatusAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;

			case PLAYER_BET_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					PlayerBetResponse.instance.Folded = data.GetBool("folded");
					PlayerBetResponse.instance.PlayersName = data.GetUtfStringArray("playersName");
					PlayerBetResponse.instance.Bankrupt = data.GetBool("bankrupt");
					PlayerBetResponse.instance.SecondCheck = data.GetBool("secondCheck");
					PlayerBetResponse.instance.PlacedByName = data.GetUtfString("placedByName");
					PlayerBetResponse.instance.Disconnect = data.GetBool("disconnect");
					PlayerBetResponse.instance.PlayersAmount = data.GetDoubleArray("playersAmount");
					PlayerBetResponse.instance.Checked = data.GetBool("checked");
					PlayerBetResponse.instance.PlacedBy = data.GetInt("placedBy");
					PlayerBetResponse.instance.Bet = data.GetDouble("bet");
					PlayerBetResponse.instance.BetOptions = data.GetUtfString("betOptions");
					PlayerBetResponse.instance.PlayerBets = data.GetDoubleArray("playerBets");

					// Unless the action is "Check", the commission pot shown is the table pot plus
					// all current bets. With PotAmount 100 and bets [10,20,0], it shows 130. A
					// check hides it.
					if (PlayerBetResponse.instance.BetOptions !="Check")	
				{
						double totalPlayerBet = 0.0f;
						foreach (double amt in PlayerBetResponse.instance.PlayerBets) {

							totalPlayerBet = totalPlayerBet + amt;
						}
						TableManager.instance.PotComissionAmount = TableManager.instance.PotAmount + totalPlayerBet;
						TableManager.instance.DisplayCommisionPot();
					}
					else
					{
						TableManager.instance.HideCommision();
					}

					OnPlayerBetResponseAssigned();

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			// Only the Info check applies here. No state changes, and no event is raised for
			// BetPlaced.
			case BET_PLACED_CMD:
				if (!IsGotGameInfo)
					return;
				break;

			case POT_COMMISSION_CMD:
				if (!IsGotGameInfo)
					return;
				// This case has no try block, so a missing key throws out of the handler. With
				// dbResult true, the pot, previous pot, deducted amount and percentage are all
				// pushed. With dbResult false, only the pot amount is.
				UpdateAmountOfUserResponse.instance.CanDisplayPotCommision = data.GetBool("dbResult");
				if (data.GetBool("dbResult"))
				{

					UpdateAmountOfUserResponse.instance.PotAmount = data.GetDouble("potAmt");
					UpdateAmountOfUserResponse.instance.PotComissionAmount = data.GetDouble("previous_pot");
					UpdateAmountOfUserResponse.instance.DetectedAmount = data.GetDouble("commission_amount");
					UpdateAmountOfUserResponse.instance.PotComissionPercent = data.GetDouble("commission_percentage");
					TableManager.instance.AssignPotAmount(UpdateAmountOfUserResponse.instance.PotAmount);
					TableManager.instance.AssignPotComissionAmount(UpdateAmountOfUserResponse.instance.PotComissionAmount);
					TableManager.instance.AssignDetecedAmount(UpdateAmountOfUserResponse.instance.DetectedAmount);
					TableManager.instance.AssignRemainingAmtAfterDetect(UpdateAmountOfUserResponse.instance.PotAmount);
				}
				else
				{
					UpdateAmountOfUserResponse.instance.PotAmount = data.GetDouble("potAmt");
					TableManager.instance.AssignPotAmount(UpdateAmountOfUserResponse.instance.PotAmount);
				}

				break;

			case BETTING_ROUND_IS_OVER_CMD:
				if (!IsGotGameInfo)
					return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("ChipWinnerSound");
				try
				{
					// Subscribers run before the commission flag is cleared and hidden.
					OnBettingRoundIsOverResponse();
					UpdateAmountOfUserResponse.instance.CanDisplayPotCommision = false;
					TableManager.instance.HideCommision();

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case CHECK_REBUY_CHIP_OPTION_CMD:
				if (!IsGotGameInfo)
					return;

				// While a rebuy offer is pending, repeated checks are ignored, so the popup opens
				// only once per offer.
				if (CanBuyChip)
				{
					return;
				}
				try
				{
					CanBuyChip = data.GetBool("canRebuy");
					if (CanBuyChip)
					{

						ShowReBuyChipPopUp();
					}
					else
					{
						// A negative answer shows the completion popup only the first time.
						if (!RebuyOptionCompletedPopUpShown)
						{
							RebuyOptionCompletedPopUpShown = true;
							ShowcompletReBuyChipPopUp();
						}

					}
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;

			case ADD_CHIPS:
				// Ungated by IsGotGameInfo. dbResult is read as a bool here but as the string
				// "true" in the RebuyChips case.
				if (data.GetBool("dbResult"))
				{
					string displayMessage=data.GetUtfString("message");
					TableManager.instance.UpdateMyBalance(data.GetDouble("current_balance"));
				}
				break;
			case RE_BUY_CHIPS_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					if (data.GetUtfString("dbResult") == "true")
					{
						string displayMessage = data.GetUtfString("message");
						TableManager.instance.UpdateMyBalance(data.GetDouble("current_balance"));

					}

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;

			case WINNER_CMD:
				// Hidden before the Info check, so this runs even for a table that never received
				// Info.
				gameStatsButton.SetActive(false);

				if (!IsGotGameInfo)
					return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("WinSound");

				try
				{
					// The screenshot button appears only when the setting allows it. It is hidden
					// again by OnClickTakeScreenShootButton or a game restart.
					if (SettingBtnPopUp.IsScreenShotEnable == true)
					{
						TakeScreenShootButtopn.SetActive(true);
					}
					WinnerResponse.instance.WinAmount = data.GetDoubleArray("winAmount");
					WinnerResponse.instance.JackpotHit = data.GetBool("jackpotHit");
					WinnerResponse.instance.WinnerPlayers = data.GetUtfStringArray("winnerPlayers");
					WinnerResponse.instance.WinBy = data.GetUtfString("winBy");
					WinnerResponse.instance.PlayerAmounts = data.GetDoubleArray("playerAmounts");
					WinnerResponse.instance.RefundAmount = data.GetDoubleArray("refundAmount");
					WinnerResponse.instance.RefundPlayers = data.GetUtfStringArray("refundPlayers");
					WinnerResponse.instance.WinnerCards = data.GetUtfStringArray("winnerCards");
					OnWinnerAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}

				break;

			case PLACE_3_CARDS_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					// The stats button returns with the first three community cards. The four- and
					// five-card cases only replace the array.
					gameStatsButton.SetActive(true);
					CommunityCardManager.instance.CommunityCards = data.GetIntArray("communityCards");
					OnCommunityCardsAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;

			case PLACE_4_CARDS_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					CommunityCardManager.instance.CommunityCards = data.GetIntArray("communityCards");
					OnCommunityCardsAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}


				break;

			case PLACE_5_CARDS_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					CommunityCardManager.instance.CommunityCards = data.GetIntArray("communityCards");
					OnCommunityCardsAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}
				break;

			case PLAYER_COMBINATION_CMD:
				if (!IsGotGameInfo)
					return;
				if(AudioPlayer!=null)
					AudioPlayer.GetComponent<SoundManager>().PlaySound("MadeHandRankSound");

				try
				{
					// The message text and the card array are stored together before subscribers
					// run.
					PlayerCombinationResponse.instance.CardCombinationMsg = data.GetUtfString("cardCombination");
					PlayerCombinationResponse.instance.CombinationCards = data.GetIntArray("cards");
					OnPlayerCombinationAssigned();
				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);

				}
				break;

			case GAME_RESTARTED_CMD:
				if (!IsGotGameInfo)
					return;
				try
				{
					// Clearing CanBuyChip lets the next rebuy check open its popup again.
					CanBuyChip = false;
					if (TakeScreenShootButtopn.activeSelf)
					{
						TakeScreenShootButtopn.SetActive(false);
					}
					ResetGame();

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}


				break;
			case LOGUT_USER:
				try
				{
					// true leads to leaving the room, and OnUserLeaveRoom then logs out. false
					// logs out directly. Either way, the two-second fallback from
					// SendLogoutRequest may send another plain logout.
					if (data.GetBool("status"))
					{
						SendLeaveRoomRequest();
					}
					else
					{
						SendForceFullyLogoutRequest();


					}
					LogoutClickFlag = false;

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);
				}


				break;

			case ACTIVE_TABLE_NAME:
				if (!IsGotGameInfo)
					return;
				try
				{
					// Fields the reply leaves null keep their previous values, while dbResult is
					// always overwritten.
					if (data.GetUtfString("activeTables") != null)
					{
						ActiveTableNameResponse.instance.ActiveTables = data.GetUtfString("activeTables");
					}
					if (data.GetUtfString("activeTablesMessage") != null)
					{
						ActiveTableNameResponse.instance.ActiveTablesMessage = data.GetUtfString("activeTablesMessage");
					}
					ActiveTableNameResponse.instance.DbResult = data.GetUtfString("dbResult");
					OnAtiveTableNameAssigned();

				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);

				}
				break;

			case NEW_STACK:
				if (!IsGotGameInfo)
					return;
				try
				{
					// The blinds arrive as strings and are parsed with the invariant culture, so
					// "0.5" becomes 0.5 on any device locale. The blind event is reused to redraw
					// them, and a parse failure is caught and logged.
					BlindResponses.instance.SmallBlind = double.Parse(data.GetUtfString("smallblind"), System.Globalization.CultureInfo.InvariantCulture);
					BlindResponses.instance.BigBlind = double.Parse(data.GetUtfString("bigblind"), System.Globalization.CultureInfo.InvariantCulture);
					OnBlindResponseAssigned();


				}
				catch (Exception ex)
				{
					Debug.Log(ex.Message);

				}
				break;
			case USER_HISTORY_INFO:

				// Ungated, so profiles can be shown before the table Info arrives.
				ShowInviteFriendProfile(data);

				break;

			case INVITE_FRIEND:
				

				break;

			case SHOW_SMILIES:
				TableManager.instance.ShowPlayerSmile(data.GetUtfString("userName"), data.GetUtfString("smilies"));
				break;

			case TOURNAMENT_WINNER:
				string winner = data.GetUtfString("winner");
				// The popup text depends on whether the winner name equals this user's name. The
				// lost popup is hidden at the same time.
				if (winner == UserData.user_name)
				{
					tournamentWinnerPopupText.text = "You won the tournament!";
				}
				else
				{
					tournamentWinnerPopupText.text = winner + " won the tournament.";
				}
				tournamentWinnerPopup.SetActive(true);
				tournamentLostPopup.SetActive(false);
				break;
				
			case "RequestNotification":
				// Stores the whole reply for OnClickPendingFriendRequest and shows the count. A
				// reply with no request ids leaves the earlier state untouched.
				if (data.GetBool ("notification") && data.GetIntArray ("requestIds").Length > 0) {
					PendingFriendRequest = data;

					ShowRequestNotification (PendingFriendRequest.GetIntArray ("requestIds").Length);
				}
			
				break;

			case "AcceptOrRejectRequest":
				break;
		}
	}
	

	/// <summary>
	/// Holds the last request notification. OnClickPendingFriendRequest shows a "No pending
	/// invitations" toast while it is null.
	/// </summary>
	private SFSObject PendingFriendRequest;
	/// <summary>
	/// Decrements the count shown on the badge, parsed from its text: "3" becomes "2", and at 0 or
	/// below the badge is hidden. A non-numeric badge text throws before anything is sent.
	/// </summary>
	public void AcceptOrRejectRequest(int requestid, int requeststatus)
	{
		ISFSObject dataObject = new SFSObject ();
		dataObject.PutInt("requestId",requestid);
		dataObject.PutInt ("requestStatus", requeststatus);
		int total = int.Parse(RequestNumbers.text);
		total--;

		RequestNumbers.text = total.ToString();
		if (total <= 0) {
			PendingFriendRequestNoti.SetActive (false);
		}
		smartFox.Send (new ExtensionRequest ("AcceptOrRejectRequest", dataObject, smartFox.LastJoinedRoom));
	}

	/// <summary>
	/// Sends the slider value as the amount and closes the popup. The reply is handled by the
	/// ADD_CHIPS case.
	/// </summary>
	public void SendAddChipsRequest()
	{
		ISFSObject dataObject = new SFSObject();
        dataObject.PutDouble("amount", addMoneySlider.value);
		smartFox.Send(new ExtensionRequest(ADD_CHIPS, dataObject, smartFox.LastJoinedRoom));

        AddMoneyPopUp.SetActive(false);
	}


	void  ShowRequestNotification(int requestCount)
	{
		PendingFriendRequestNoti.SetActive (true);
		RequestNumbers.text =requestCount.ToString();
    }

	/// <summary>
	/// The profile opens only when dbResult is the string "true", player is true and the userId is
	/// not this user's own id. For any other reply nothing happens.
	/// </summary>
	private void ShowInviteFriendProfile(SFSObject dataObject)
	{
		if (dataObject.GetUtfString("dbResult") == "true" &&dataObject.GetBool("player") && dataObject.GetInt("userId") != int.Parse(UserData.user_id))
		{
			
			InviteFriedProfileInfo.SetActive(true);
			PlayerInfo.GetComponent<InviteFriendProfileCotroller>().AssignValues(dataObject.GetInt("total_game_play"),
			dataObject.GetInt("total_game_win"),
			dataObject.GetDouble("biggest_winner_amount"),
			dataObject.GetInt("sitAndGo"),
			dataObject.GetDouble("real_money"),
			dataObject.GetDouble("game_money"),
			dataObject.GetUtfString("location"),
			dataObject.GetUtfString("best_winning_card"),
			dataObject.GetInt("userId"),
			dataObject.GetUtfString("avtar"),
			dataObject.GetInt("requestStatus")
			);


		}

	}



	/// <summary>
	/// Catches and logs any failure from TableManager.AssignSprite, so one bad avatar refresh does
	/// not abort the calling case.
	/// </summary>
	private void DownloadProfilePic(string[] playersAvatars)
	{
		try
		{
			TableManager.instance.AssignSprite();
		}

		catch (Exception)
        {

			Debug.LogError("exception in DownloadProfilePic");
            
        }
	}

	/// <summary>
	/// Coroutine that waits for the download to finish, then hands the result to
	/// AssignDownloadedAvatar with the slot index and name.
	/// </summary>
	IEnumerator downloadProfilePicImg(string url, int avatarIndex, string avatarName)
	{
		WWW www = new WWW(url);
		yield return www;

		AssignDownloadedAvatar(www, avatarIndex, avatarName);
	}

	void AssignDownloadedAvatar(WWW www, int avatarIndex, string avatarName)
	{
		try
		{
			// The 1x1 texture is resized by LoadImageIntoTexture. The sprite covers the whole
			// image with a centred pivot, and an index outside PlayerAvtar is caught and logged.
			Texture2D newImage = new Texture2D(1, 1);
			www.LoadImageIntoTexture(newImage);

			AvtarManager.instance. PlayerAvtar[avatarIndex] = Sprite.Create(newImage, new Rect(0, 0, newImage.width, newImage.height), new Vector2(0.5f, 0.5f));
			AvtarManager.instance.PlayerAvtar[avatarIndex].name = avatarName;


            TableManager.instance.AssignSprite();

           
        }
		catch(Exception)
		{
			Debug.LogError("Error in img");
		}
	}

	/// <summary>
	/// Clears cards, popups, pots and the dealer for a new hand. The seat reshuffle is delayed half
	/// a second while the HideAllPlayerBetStatus coroutine runs.
	/// </summary>
	public void ResetGame()
	{
		TableManager.instance.DisableAllCommunityCards();
		TableManager.instance.DisablePlayerCardsOfAllSeat();
		TableManager.instance.HideWinningCombinationMessage();
		BettingOptionsManager.instance.DisableAllBettingPopUps();
		BettingOptionsManager.instance.DisableAutoBetPopUp();
		BettingOptionsManager.instance.ResetAllAutoOptions();
		BettingRoundIsOverResponse.instance.ResetBettingRound();
		TurnStatusResponse.instance.ResetLAstPlayerName();
		TableManager.instance.EnableSeatMeOnResetGame();
		TableManager.instance.ResetPotAmountAndPotComissionAmt();
		TableManager.instance.HidePot();
		TableManager.instance.HideCommision();
		TableManager.instance.RemoveDealer();
		StartCoroutine(TableManager.instance.HideAllPlayerBetStatus());
		Invoke("ResetSeatShuffleCall", 0.5f);



	}

	/// <summary>
	/// After reshuffling seats, offers seat selection only when this player is no longer at the
	/// table and the zone is not the tournament zone.
	/// </summary>
	public void ResetSeatShuffleCall()
	{
		TableManager.instance.ResetSeatShuffle();
		if (!TableManager.instance.IsPlayerExistInTheGameAfterReset() && ConnectionAndResponseScript.instance.ZoneName != ZoneAndNavigationManager._TournamentZone)
		{
			TableManager.instance.ShowSelectYourSeatPopUp();
		}
	}

	public void OnBackButtonClick()
	{
    }

	public void ShowBuyChipPopUp()
	{
		BuyChipPopUp.SetActive(true);
	}

	public void ShowcompletReBuyChipPopUp()
	{
		completReBuyChipPopUp.SetActive(true);
	}

	public void ShowReBuyChipPopUp()
	{
		ReBuyChipPopUp.SetActive(true);
	}

	public void OnClickSettingButton()
	{
		if (SettingPopUp.activeSelf == true)
		{
			SettingPopUp.SetActive(false);
		}
		else
		{
			SettingPopUp.SetActive(true);
		}

	}

	/// <summary>
	/// Hides the button, then writes the capture under the fixed file name UnityTexas.png.
	/// </summary>
	public void OnClickTakeScreenShootButton()
	{
		TakeScreenShootButtopn.SetActive(false);
		Application.CaptureScreenshot("UnityTexas.png");
	}

	public void OnClickOkForReBuyChips()
	{
		// CanBuyChip is cleared before sending, so repeated clicks send only one RebuyChips
		// request.
		if (CanBuyChip)
		{
			CanBuyChip = false;
			ISFSObject dataObject = new SFSObject();
			dataObject.PutInt("userId", int.Parse(UserData.user_id));
			smartFox.Send(new ExtensionRequest(RE_BUY_CHIPS_CMD, dataObject, smartFox.LastJoinedRoom));
		}
	}

	public void HideSettingPopUp()
	{
		SettingPopUp.SetActive(false);
	}
		
	public void SliderValueChanged(float val)
    {       
		// Shows the slider value with no decimals, so 1234.6 shows as "1235".
		requestAmountInput.text = val.ToString("F0");
	}

	public void OnClickAddMoneyButton()
	{
		if (AddMoneyPopUp.activeSelf)
		{
			AddMoneyPopUp.SetActive(false);
		}
		else
		{
			
			accountBalanceInput.text = GetBalanceResponses.instance.UserAmount.ToString ("F0");
			// Bounds come from the last balance reply truncated to int, so a MaxAmount of 500.75
			// becomes 500. The slider starts at its minimum.
			addMoneySlider.maxValue = (int)GetBalanceResponses.instance.MaxAmount;
			addMoneySlider.minValue = (int)GetBalanceResponses.instance.MinAmount;
			addMoneySlider.value = addMoneySlider.minValue;
			AddMoneyPopUp.SetActive(true);
		}	
	}

	/// <summary>
	/// Relies on PlayerType being index-aligned with PlayersName. It only ever turns the chat
	/// buttons on; hiding them is left to DisableChatButtons.
	/// </summary>
	public void EnableChatButtons()
	{
		if ((GameAndPlayersInfoResponses.instance.PlayersName)!=null) {
			bool isSeatedPlayer = false;
			for (int i = 0; i < GameAndPlayersInfoResponses.instance.PlayersName.Length; i++) {
				if (GameAndPlayersInfoResponses.instance.PlayersName [i] == PlayerId && GameAndPlayersInfoResponses.instance.PlayerType [i]) {
					isSeatedPlayer = true;
					break;
				}
			}
			if (isSeatedPlayer) {
				chatButtons.SetActive (isSeatedPlayer);
			}
		}
	}

	public void DisableChatButtons()
	{
		chatButtons.SetActive(false);
	}

	public void OnClickHideAddMoneyButton()
	{
		AddMoneyPopUp.SetActive(false);
	}

	/// <summary>
	/// A second click closes the popup. Opening it hides the badge and passes the stored request
	/// ids, user ids and names to the popup's handler.
	/// </summary>
	public void OnClickPendingFriendRequest()
	{
		if (PendingFriendRequest != null)
		{
			if (PendingFriendRequestPopUp.activeSelf == true)
			{
				PendingFriendRequestPopUp.SetActive(false);
			}
			else
			{
				PendingFriendRequestNoti.SetActive(false);
				PendingFriendRequestPopUp.SetActive(true);
				PendingFriendRequestPopUp.GetComponent<PendingFriendRequestHandler>().AssignReuestInfo(PendingFriendRequest.GetIntArray("requestIds"),
					PendingFriendRequest.GetIntArray("userIds"), PendingFriendRequest.GetUtfStringArray("userNames"));
			}

		}
		else
		{
			MessageManager.instance.ShowToastMessage("No pending invitations");
		}
	}


	/// <summary>
	/// Copies the session values gathered in earlier scenes; OnEnable calls it before any
	/// connection work.
	/// </summary>
	private void Initialize()
	{
		ServerIP = ServerData._ServerIP;
		ServerPort = ServerData._ServerPort;
		PlayerId = UserData.user_name;
		Password = UserData.Password;
		ZoneName = ZoneAndNavigationManager._GamePlayZone;
		RoomToJoin = ZoneAndNavigationManager._RoomToJoin;
		

	}

	/// <summary>
	/// Parameterless delegates: the data travels through the singleton response holders, not
	/// through arguments.
	/// </summary>
	public delegate void GameAndPlayersInfoAssigned();

	public delegate void GetBalanceAssigned();

	public delegate void InfoAssigned();

	public delegate void JackPotAssigned();

	public delegate void OnAtiveTableName();

	public delegate void OnBettingRoundIsOver();

	public delegate void OnBlindResponse();

	public delegate void OnCommunityCards();

	public delegate void OnJoinIn();

	public delegate void OnPlayerBetResponse();

	public delegate void OnPlayerCardsResponse();

	public delegate void OnPlayerCombination();

	public delegate void OnSeatCancellation();

	public delegate void OnSeatReservation();

	public delegate void OnTurnStatusResponse();

	public delegate void OnUpdateAmountOfUserResponse();

	public delegate void OnUserStats();

	public delegate void OnWinner();

	public delegate void PlayeresInfoAssigned();






	/// <summary>
	/// Receives every shown chat line as "sender : message" and is never trimmed in this class.
	/// </summary>
	public List<string> MessageList= new List<string>();

	/// <summary>
	/// Scene OnLogOut and ExitOnRoomError load after logout; empty means LandingScreen.
	/// </summary>
	public string NavigateToScene = string.Empty;
}
