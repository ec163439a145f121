/*
 * Runs the lobby side of a SmartFox connection for a poker client. On Start it copies server,
 * login and zone settings from shared static holders, reuses or creates a SmartFox client,
 * attaches event listeners, and then either connects or logs in straight away. A successful login
 * joins a lobby room, and that join triggers the footer, table list, sit-and-go dropdown and pot
 * type requests. Server replies come back through OnExtensionResponse, which switches on the
 * command name to fill shared response singletons, raise static events and update dropdowns,
 * slider and panels. Handlers only run because FixedUpdate pumps the client's event queue. Leaving
 * for a table or another scene always goes through a logout: callers set NavigateToScene, send the
 * logout, and OnLogOut loads that scene after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HoldEmTableConnectionResponse : MonoBehaviour
{
    // ----------------HoldEm---------------------
    public static HoldEmTableConnectionResponse instance;

    // Connection Parameters
    [Header("Connection Parameters")]
    public string ServerIP;
    /// <summary>
    /// Both ServerIP and this port are overwritten in Initialize from ServerData at Start, so
    /// values typed in the Inspector are replaced before any connect.
    /// </summary>
    public int ServerPort;

    // Login Parameters
    [Header("Login Parameters")]
    public string PlayerId;
    /// <summary>
    /// Filled from the landing zone name in Initialize and sent as the zone of the login request.
    /// </summary>
    public string ZoneName;
    /// <summary>
    /// Copied from UserData in Initialize and sent only with the login request; it is private, so
    /// Unity does not serialize it.
    /// </summary>
    string Password;

    // Misc
    [Header("Miscellaneous")]
    public Text CurrentOnlinePlayer;
    /// <summary>
    /// Starts as the landing room name and is joined after login; tournament and sit-and-go replies
    /// overwrite it with a table name before navigating.
    /// </summary>
    public string RoomToJoin;

    /// <summary>
    /// The active client. It is shared through SmartFoxConnection.Connection, and
    /// RemoveOldConnection sets both to null.
    /// </summary>
    SmartFox smartFox;
    // ------------------------------------------

    public static string TableName = "Lobby";
    public static string TableToJoin = string.Empty;

    /// <summary>
    /// Each constant is both the extension command that is sent and the case label in
    /// OnExtensionResponse, so a reply is routed by the same string its request used.
    /// </summary>
    const string GET_GAME_TABLE_INFO = "GetGameTablesInfo";
    const string GET_ALL_TOURNAMENT = "GetAllTournaments";
    const string GET_TOURNAMENT_INFO = "GetTournamentInfo";
    const string REGISTER_UNREGISTER_TOURNAMENT = "RegisterUnregisterTournament";
    const string GET_TOURNAMENT_TABLE_NAME = "GetTournamentTableName";
    const string GET_POT_TYPE_SIT_AND_GO_TOURNAMENT = "GetPotTypeSitAndGoTournament";
    const string GET_ALL_DROPDOWN_DATA_SIT_AND_GO = "GetAllDropDownDataSitAndGo";
    const string SIT_AND_GO_REGISTRATION = "SitAndGoTournamentRegistration";
    const string PRIZEPOOL_AND_FEE_FOR_SIT_AND_GO ="GetPrizePoolAndFeeForSitAndGo";
    const string PRIVATE_TABLE_INVITATION_NOTIFICATION = "PrivateTableInvitationNotification";
    public MenuSetting menuSetting;
    /// <summary>
    /// Static so the seat count picked in OnTableItemClick is still readable after the scene change
    /// that follows the logout.
    /// </summary>
    public static int TotalTableSeat;
    #region Event Assign
    /// <summary>
    /// These events are raised only after the matching singleton fields are filled, so subscribers
    /// can read them. They are invoked without a null check, so a subscriber must be attached
    /// before the reply arrives; with none attached the call throws inside the handler's try block
    /// and is only logged.
    /// </summary>
    public delegate void OnGetAllTournamentsResponse();
    public static event OnGetAllTournamentsResponse OnGetAllTournamentsResponseAssign;
    public delegate void OnGetGameTableInfoResponse();
    public static event OnGetGameTableInfoResponse OnGetGameTableInfoResponseAssign;
    public delegate void OnGetTournamentInfoResponse();
    public static event OnGetTournamentInfoResponse OnGetTournamentInfoResponseAssign;
    public delegate void OnRegisterUnregisterTournamentResponse();
    public static event OnRegisterUnregisterTournamentResponse OnRegisterUnregisterTournamentResponseAssign;
    #endregion

    /// <summary>
    /// Maps a pot type display name to its server id. AssignPotTypeValue fills it, and
    /// OnClickPotypeselection reads it using the dropdown caption as the key. A name that appears
    /// twice in one reply makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, int> PotTypeIds = new Dictionary<string, int>();

    [Header("Tournament Parameters")]
    public Dropdown SelectPotType;
    public Dropdown SelectBlindType;
    public Text SelectChips,Blind,BuyIn,Prize;
    public Slider BuyInScrollBar;
    public Text RealMoney, VirtualMoney;
    /// <summary>
    /// Turned on when a request is sent and turned off by the reply handlers, so it marks a pending
    /// round trip.
    /// </summary>
    public GameObject Loader;
    public GameObject CenterPanelScript;
    public GameObject ConfirmPopUp;
    public Text ConformationText;
    public GameObject holdEmPanel, sitAndGoPanel,tournamentPanel,tournamentSubPanel,tournamentDetailPanel;
    /// <summary>
    /// Set once the listeners are attached, so the repeated RegisterListeners calls from each Send
    /// method return early instead of adding duplicate handlers.
    /// </summary>
    bool registered;

    /// <summary>
    /// Resets both dropdowns to their placeholder and shows the loader until the first table reply
    /// hides it; passing null adds only the placeholder option.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        Loader.SetActive(true);
        AssignPotTypeValue(null);
        AssignBlindTypeValue(null);
    }

    /// <summary>
    /// The order matters: Initialize fills the server and login fields, CheckConnectionStatus picks
    /// the existing or a new client, and the client is stored in SmartFoxConnection before
    /// listeners are attached.
    /// </summary>
    void Start()
    {
        Initialize();
        CheckConnectionStatus();
        // RegisterListeners reads the client back from SmartFoxConnection.Connection, so it must
        // be stored there first or listeners would go to a stale or null client.
        SmartFoxConnection.Connection = smartFox;
        RegisterListeners();
        // A client that is already connected goes straight to login; otherwise Connect is called,
        // and OnConnection sends the login once the socket is up.
        if (smartFox.IsConnected)
            SendLoginRequest();
        else
            smartFox.Connect(ServerIP, ServerPort);
    }

    /// <summary>
    /// The SmartFox client queues incoming events and dispatches them only when ProcessEvents is
    /// called, so every handler below runs from here, on the main thread. Nothing is dispatched
    /// while smartFox is null.
    /// </summary>
    void FixedUpdate()
    {
        if (smartFox != null)
            smartFox.ProcessEvents();
    }

    void RemoveAllEventListeners()
    {
        try
        {
            smartFox.RemoveAllEventListeners();
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }
    /// <summary>
    /// Called from Start and from each public request method, so listeners are in place before any
    /// reply can arrive.
    /// </summary>
    void RegisterListeners()
    {
        if (registered)
        {
            return;
        }
        try
        {
            // Always attaches to the shared connection, not to the current field value, so both
            // point at the same client afterwards.
            smartFox = SmartFoxConnection.Connection;
            // Register callback delegate for extension response
            smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            smartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
            smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            smartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
            smartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogOut);
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN, OnJoinRoom);
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnJoinRoomError);
            smartFox.AddEventListener(SFSEvent.USER_COUNT_CHANGE, OnUserCountChange);
            smartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
            registered = true;
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    bool SliderValueChanging = false;
    /// <summary>
    /// Coroutine that posts the user name as a form field to the footer service and parses the JSON
    /// reply. A reply that does not parse ends it early. On status 1 it copies udata's real and
    /// game money into UserData and into the two labels, with the real amount prefixed by "$ ".
    /// </summary>
    IEnumerator GetUserDetails()
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserData.user_name);
        WWW FooterValueRequest = new WWW(ServiceURL.GetFooterValue, form);
        yield return FooterValueRequest;
        JSONNode FooterValueResponse = JSON.Parse(FooterValueRequest.text);
        FooterValueRequest.Dispose();
        if (FooterValueResponse == null)
            yield break;
        int status = FooterValueResponse["status"].AsInt;
        if (status == 0)
        {
            string msg = FooterValueResponse["msg"].Value;
        }
        else if (status == 1)
        {
            JSONNode data = FooterValueResponse["udata"];
            UserData.real_money = data["real_money"].Value;
            UserData.virtual_money = data["game_money"].Value;
            RealMoney.text = "$ " + UserData.real_money;
            VirtualMoney.text = UserData.virtual_money;
            yield return new WaitForSeconds(4);
        }
    }
    /// <summary>
    /// Connect callback. On success it stores the client as the shared connection and logs in,
    /// continuing the connect, login, join chain. On failure it only logs the error, so the lobby
    /// stays without a session.
    /// </summary>
    void OnConnection(BaseEvent tEvent)
    {
        Debug.Log(tEvent.Params["reason"]);

        bool success = (bool)tEvent.Params["success"];
        string error = (string)tEvent.Params["error"];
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
    /// Clears the listeners and the shared client first, so later calls cannot reuse the dropped
    /// connection. An idle disconnect reloads the settings and picks up a client again; any other
    /// reason returns to LandingScreen.
    /// </summary>
    void OnConnectionLost(BaseEvent tEvent)
    {
        Debug.Log("Connection Lost :" + tEvent.Params["reason"]);
        RemoveOldConnection();

        if (tEvent.Params["reason"] == "idle")
        {
            Debug.Log("Trying to reconnect ");
            Initialize();
            CheckConnectionStatus();
        }
        else
        {
            SceneManager.LoadScene("LandingScreen");
        }
    }

    /// <summary>
    /// Nulling the shared connection as well makes CheckConnectionStatus and SendLogoutRequest stop
    /// picking up the dead client.
    /// </summary>
    void RemoveOldConnection()
    {
        smartFox.RemoveAllEventListeners();
        smartFox = null;
        SmartFoxConnection.Connection = null;
    }

    /// <summary>
    /// Second step of the chain: login succeeded, so join the lobby room named in RoomToJoin.
    /// </summary>
    void OnLogin(BaseEvent tEvent)
    {
        Debug.Log(tEvent.Params["reason"]);
        Debug.Log("Login SuccessFul");
        SendJoinRoomRequest();
    }

    void OnLoginError(BaseEvent tEvent)
    {
        Debug.Log("Login Error :" + tEvent.Params["reason"]);
    }

    void OnUserEnterRoom(BaseEvent tEvent)
    {
        Debug.Log("OnUserEnterRoom ");
    }

    void OnUserLeaveRoom(BaseEvent tEvent)
    {
        Debug.Log("OnUserLeaveRoom ");
    }

    /// <summary>
    /// uCount is both stored globally and shown in the online counter label.
    /// </summary>
    void OnUserCountChange(BaseEvent tEvent)
    {
        UserData.OnlinePlayer = (int)tEvent.Params["uCount"];
        CurrentOnlinePlayer.text = ((int)tEvent.Params["uCount"]).ToString();
    }

    void OnUserExitRoom(BaseEvent tEvent)
    {
        User tUser = (User)tEvent.Params["user"];
        Room tRoom = (Room)tEvent.Params["room"];
        Debug.Log("User " + tUser.Name + " Has left the room " + tRoom.Name);
    }

    /// <summary>
    /// Joining the lobby starts the four data requests. All of them target LastJoinedRoom, so they
    /// must come after the join. Their replies can arrive in any order, and each is handled by its
    /// own case.
    /// </summary>
    void OnJoinRoom(BaseEvent tEvent)
    {
        Debug.Log("Room Joined SuccessFully");
        Room room = (Room)tEvent.Params["room"];
        Debug.Log("Joining lobby room : " + room.Name);
        GetFooterValue();
        SendGetGameTablesInfoRequest();
        // Id 0 asks for the default sit-and-go dropdown data before the user has picked a pot
        // type.
        SendAllDropDownDataRequest(0);
        SendTournamentInfoRequest();
    }

    /// <summary>
    /// Despite its name, this sends the pot type request for the game "Texas Holdem"; the reply
    /// fills the pot type dropdown through AssignPotTypeValue.
    /// </summary>
    void SendTournamentInfoRequest()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("gameName", "Texas Holdem");
        smartFox.Send(new ExtensionRequest(GET_POT_TYPE_SIT_AND_GO_TOURNAMENT, obj, smartFox.LastJoinedRoom));
    }

    void OnJoinRoomError(BaseEvent tEvent)
    {
        Debug.Log("Room Joined Error :" + tEvent.Params["error"]);
        Debug.Log("Room Joined Error :" + tEvent.Params["reason"]);
    }

    /// <summary>
    /// Casts params to SFSObject and switches on cmd. A command with no case is ignored. Most cases
    /// wrap their parsing in try/catch, so a missing key or a failing subscriber is logged and does
    /// not stop event processing.
    /// </summary>
    void OnExtensionResponse(BaseEvent evt)
    {
        SFSObject response = (SFSObject)evt.Params["params"];
        string cmd = (string)evt.Params["cmd"];
        switch (cmd)
        {
            // Hides the loader before parsing, so it also closes when parsing fails. The arrays
            // are parallel per table: index i of each array describes the same table.
            case GET_GAME_TABLE_INFO:
                Loader.SetActive(false);
                try
                {
                    GetGameTableInfoResponse.instance.TableName_Items = response.GetUtfStringArray("tableName");
                    GetGameTableInfoResponse.instance.JoinPlayers = response.GetIntArray("totalUserJoin");
                    GetGameTableInfoResponse.instance.MinPlayers = response.GetIntArray("minPlayers");
                    GetGameTableInfoResponse.instance.MaxPlayers = response.GetIntArray("maxPlayers");
                    GetGameTableInfoResponse.instance.BuyIn = response.GetUtfStringArray("buyIn");
                    // Table ids arrive as a float array, not ints.
                    GetGameTableInfoResponse.instance.GameTableId = response.GetFloatArray("gameTableId");
                    GetGameTableInfoResponse.instance.Game_type_name = response.GetUtfStringArray("game_type_name");
                    GetGameTableInfoResponse.instance.SmallBlind = response.GetIntArray("smallBlind");
                    GetGameTableInfoResponse.instance.BigBlind = response.GetIntArray("bigBlind");
                    GetGameTableInfoResponse.instance.Blinds = response.GetUtfStringArray("blinds");
                    OnGetGameTableInfoResponseAssign();
                    holdEmPanel.SetActive(true);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                break;
            // The arrays are parallel per tournament. When dbResult is false, only the toast is
            // shown, and the popup is hidden 2 seconds later by name through Invoke.
            case GET_ALL_TOURNAMENT:
                try
                {
                    GetAllTournamentResponse.instance.DbResult = response.GetBool("dbResult");
                    if (GetAllTournamentResponse.instance.DbResult)
                    {
                        GetAllTournamentResponse.instance.StartingChips = response.GetIntArray("startingChips");
                        GetAllTournamentResponse.instance.PrizePool = response.GetIntArray("prizePool");
                        GetAllTournamentResponse.instance.TournamentEndDateTime = response.GetUtfStringArray("tournamentEndDateTime");
                        GetAllTournamentResponse.instance.TournamentStatus = response.GetUtfStringArray("tournamentStatus");
                        GetAllTournamentResponse.instance.TournamentId = response.GetIntArray("tournamentId");
                        GetAllTournamentResponse.instance.EntryFee = response.GetIntArray("entryFee");
                        GetAllTournamentResponse.instance.TotalEntries = response.GetIntArray("totalEntries");
                        GetAllTournamentResponse.instance.TournamentStartDateTime = response.GetUtfStringArray("tournamentStartDateTime");
                        GetAllTournamentResponse.instance.TournamentName = response.GetUtfStringArray("tournamentName");
                        GetAllTournamentResponse.instance.GameName = response.GetUtfStringArray("gameName");
                        GetAllTournamentResponse.instance.ReBuyLimit = response.GetIntArray("reBuyLimit");
                        GetAllTournamentResponse.instance.PotType = response.GetUtfStringArray("potType");
                        GetAllTournamentResponse.instance.RegStartDateTime = response.GetUtfStringArray("regStartDateTime");
                        GetAllTournamentResponse.instance.RegStopDateTime = response.GetUtfStringArray("regStopDateTime");
                        GetAllTournamentResponse.instance.UserRegisterStatus = response.GetIntArray("user_register_status");
                        GetAllTournamentResponse.instance.PlayStatus = response.GetIntArray("playStatus");
                        // The list panel is shown and the detail panel hidden only after
                        // subscribers have rebuilt the list from the new arrays.
                        OnGetAllTournamentsResponseAssign();
                        tournamentDetailPanel.SetActive(false);
                        tournamentPanel.SetActive(true);
                        tournamentSubPanel.SetActive(true);
                    }
                    else
                    {
                        Loader.SetActive(false);
                        MessageManager.instance.ShowToastMessage("No record found");
                        Invoke("HideNotificationPopUp", 2.0f);
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                break;
            // Copies one tournament's details into TournamentInfoResponse, and then raises the
            // event that its UI reads.
            case GET_TOURNAMENT_INFO:
                Loader.SetActive(false);
                try
                {
                    TournamentInfoResponse.instance.tournamentStartDateTime = response.GetUtfString("tournStartDateTime");
                    TournamentInfoResponse.instance.stack_change_time = response.GetUtfString("stack_change_time");
                    TournamentInfoResponse.instance.money_type = response.GetUtfString("money_type");
                    TournamentInfoResponse.instance.dbResult = response.GetUtfString("dbResult");
                    TournamentInfoResponse.instance.game_name = response.GetUtfString("game_name");
                    TournamentInfoResponse.instance.userRegisterationStatus = response.GetInt("userRegisterationStatus");
                    TournamentInfoResponse.instance.maxAllowedPlayers = response.GetInt("maxAllowedPlayers");
                    TournamentInfoResponse.instance.entryFee = response.GetInt("entryFee");
                    TournamentInfoResponse.instance.description = response.GetUtfString("description");
                    TournamentInfoResponse.instance.sponsored_amount = response.GetInt("sponsored_amount");
                    TournamentInfoResponse.instance.re_buy_limit = response.GetInt("re_buy_limit");
                    TournamentInfoResponse.instance.tournamentEndDateTime = response.GetUtfString("tournament_end_time");
                    TournamentInfoResponse.instance.pot_type = response.GetUtfString("pot_type");
                    TournamentInfoResponse.instance.currentPrizePool = response.GetInt("currentPrizePool");
                    TournamentInfoResponse.instance.tournamentName = response.GetUtfString("tournamentName");
                    TournamentInfoResponse.instance.starting_chips = response.GetInt("starting_chips");
                    TournamentInfoResponse.instance.regStartDateTime = response.GetUtfString("regStartDateTime");
                    TournamentInfoResponse.instance.unregister_amoun = response.GetInt("unregister_amoun");
                    TournamentInfoResponse.instance.min_player = response.GetInt("min_player");
                    TournamentInfoResponse.instance.image = response.GetUtfString("image");
                    TournamentInfoResponse.instance.regStopDateTime = response.GetUtfString("regStopDateTime");
                    TournamentInfoResponse.instance.totalRegisteredPlayers = response.GetInt("totalRegisteredPlayers");
                    OnGetTournamentInfoResponseAssign();
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                break;

            // Replaces known server codes with readable text. Any other code is kept as sent, so
            // new codes show up raw.
            case REGISTER_UNREGISTER_TOURNAMENT:
                Loader.SetActive(false);
                try
                {
                    RegisterUnregisterResponse.instance.dbResult = response.GetUtfString("dbResult");
                    RegisterUnregisterResponse.instance.status = response.GetInt("status");
                    RegisterUnregisterResponse.instance.registerationMessage = response.GetUtfString("registerationMessage");
                    if (RegisterUnregisterResponse.instance.registerationMessage == "registration_not_start")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "Registration is not yet started";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "registration_end")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "Registration is over";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "insufficient_balance")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "You do not have sufficient balance";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "tournament_full")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "Tournament is full";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "unable_register")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "You are not successfully registered";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "user_register_success")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "You are successfully registered";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "you_already_register")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "You are already registered";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "tour_start_not_unregister")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "Tournament started , you can't un-register now";
                    }
                    else if (RegisterUnregisterResponse.instance.registerationMessage == "user_un_register_success")
                    {
                        RegisterUnregisterResponse.instance.registerationMessage = "You are successfully un-registered";
                    }
                    // Here dbResult is the string "true", not a bool as in the other cases, and
                    // the registration ids are read only on success.
                    if (response.GetUtfString("dbResult") == "true")
                    {
                        RegisterUnregisterResponse.instance.tournament_registration_ID = response.GetUtfString("tournament_registration_ID");
                        RegisterUnregisterResponse.instance.user_details_id = response.GetUtfString("user_details_id");
                    }
                    OnRegisterUnregisterTournamentResponseAssign();
                    // After any register or unregister reply the tournament list is requested
                    // again, so its user_register_status values reflect the change.
                    SendGetAllTournaments();
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.Message);
                    Debug.LogError(ex.StackTrace);
                }
                break;

            // Acts only when the status last passed to SendRegisterUnregisterTournamentRequest was
            // "Running"; otherwise the table name is ignored.
            case GET_TOURNAMENT_TABLE_NAME:
                if (selectedTournamentStatus == "Running")
                {
                    try
                    {
                        if (response.GetUtfString("tableName") != null)
                        {
                            RoomToJoin = response.GetUtfString("tableName");
                            ZoneAndNavigationManager._RoomToJoin = RoomToJoin;
                            LandingScreenScript.instance.RoomToJoin = RoomToJoin;
                            // Play moves from the landing zone to the tournament zone, so the next
                            // scene logs in there and joins the returned table.
                            ZoneAndNavigationManager._GamePlayZone = ZoneAndNavigationManager._TournamentZone;
                            LandingScreenScript.instance.ZoneName = ZoneAndNavigationManager._TournamentZone;
                            NavigateToScene = "TexasHoldEm";
                            LandingScreenScript.instance.NavigateToScene = NavigateToScene;
                            // Logout after 4 seconds. OnLogOut then loads NavigateToScene, which
                            // is "TexasHoldEm" here.
                            Invoke("SendLogoutRequest", 4);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Debug.LogError(ex.Message);
                    }
                }
                break;
            // A false dbResult only shows a toast, so the pot type dropdown keeps its earlier
            // options.
            case GET_POT_TYPE_SIT_AND_GO_TOURNAMENT:
                if (response.GetBool("dbResult"))
                {
                    AssignPotTypeValue(response);
                }
                else
                {
                    MessageManager.instance.ShowToastMessage("Server error");
                }
                break;
            // On success it shows the sit-and-go panel, rebuilds the blind dropdown, shows the
            // first stake's chips and blind, and asks for that stake's prize and fee.
            case GET_ALL_DROPDOWN_DATA_SIT_AND_GO:
                Loader.SetActive(false);
                if (response.GetBool("dbResult"))
                {
                    sitAndGoPanel.SetActive(true);
                    AssignBlindTypeValue(response);
                    AssignStartingChipAndBlind(response);
                }
                else
                {
                    MessageManager.instance.ShowToastMessage("No record found");
                }
                break;
            // On success it shows a fixed message, targets the returned table in the tournament
            // zone, and logs out at once, which leads to the scene load. On failure it shows the
            // server's own message.
            case SIT_AND_GO_REGISTRATION:
                {
                    string message = string.Empty;
                    if (response.GetUtfString("dbResult") == "true")
                    {
                        message = "Registered Successfully";
                        RoomToJoin = response.GetUtfString("tableName");
                        ZoneAndNavigationManager._RoomToJoin = RoomToJoin;
                        ZoneAndNavigationManager._GamePlayZone = ZoneAndNavigationManager._TournamentZone;
                        NavigateToScene = "TexasHoldEm";
                        LandingScreenScript.instance.NavigateToScene = "TexasHoldEm";
                        SendLogoutRequest();
                    }
                    else
                    {
                        message = response.GetUtfString("message");
                    }
                    MessageManager.instance.ShowToastMessage(message);
                }
                break;
            case PRIZEPOOL_AND_FEE_FOR_SIT_AND_GO:
                AssignValueToFee_Slider_Prize(response);
                break;
            // Money values arrive as doubles and are kept as strings in UserData before the
            // landing screen redraws its footer.
            case "Footer":
                if (response.GetBool("dbResult"))
                {
                    UserData.real_money = response.GetDouble("real_money").ToString();
                    UserData.virtual_money = response.GetDouble("virtual_money").ToString();
                    UserData.Courrency_Code = response.GetUtfString("currncy_code");
                    UserData.User_Level = response.GetUtfString("level");
                    LandingScreen_GetDetails.mLandingScreen_GetDetails.AssignFooter();
                }
                break;
            // The accept/reject reply needs no handling; the footer count was already updated when
            // the request was sent.
            case "AcceptOrRejectRequest":
                break;
            // The three arrays are parallel per friend request and are passed on only when the
            // notification flag is true.
            case "RequestNotification":
                if (response.GetBool("notification"))
                {
                    FooterController.instance.NotificationInfo(response.GetIntArray("requestIds"), response.GetIntArray("userIds"), response.GetUtfStringArray("userNames"));
                }
                break;
        }
    }
    /// <summary>
    /// hide all the menu or open page in landingscreen
    /// </summary>
    public void CloseTableMenus()
    {
        LandingScreenScript.instance.CloseProfile();
        LandingScreenScript.instance.CloseMenu();
        LandingScreenScript.instance.CloseInviteFriendsPanel();
        menuSetting.CloseAll();
        holdEmPanel.SetActive(false);
        tournamentPanel.SetActive(false);
        sitAndGoPanel.SetActive(false);
    }
    /// <summary>
    /// Index 0 is always the placeholder, so option i+1 matches potTypeList[i]. PotTypeIds is
    /// cleared only when a non-empty list arrives, so a null or empty reply leaves just the
    /// placeholder while the old ids stay.
    /// </summary>
    void AssignPotTypeValue(SFSObject value)
    {
        SelectPotType.options.Clear();
        SelectPotType.options.Add(new Dropdown.OptionData() { text = "Select Pot Type" });
        if (value != null && value.GetUtfStringArray("potTypeList").Length > 0)
        {
            PotTypeIds.Clear();
            for (int i = 0; i < value.GetUtfStringArray("potTypeList").Length; i++)
            {
                SelectPotType.options.Add(new Dropdown.OptionData() { text = value.GetUtfStringArray("potTypeList")[i] });
                // Reads potTypeIdList at the same index, so it assumes both lists have the same
                // length.
                PotTypeIds.Add(value.GetUtfStringArray("potTypeList")[i], value.GetIntArray("potTypeIdList")[i]);
            }
        }
    }

    /// <summary>
    /// Uses the first entry of each list as the default shown, so all of these lists must be
    /// non-empty. Example: startingChips [1500], smallBlindList ["10"], bigBlindList ["20"] show
    /// 1500 and "10/20", then request the fee for stakeIdList[0].
    /// </summary>
    void AssignStartingChipAndBlind(SFSObject value)
    {
        // Kept so OnClickBlindType can map a dropdown index back to its stake id.
        BlindTypeValue = value;
        SelectChips.text = value.GetIntArray("startingChips")[0].ToString();
        Blind.text = value.GetUtfStringArray("smallBlindList")[0] + "/" + value.GetUtfStringArray("bigBlindList")[0];
        GetPrize_n_Fee(value.GetIntArray("stakeIdList")[0]);
    }
    SFSObject BlindTypeValue;
    /// <summary>
    /// Stores the reply and lists each stake as "small/big" after the placeholder. Example:
    /// smallBlindList ["5","10"] and bigBlindList ["10","20"] give "Select Blind Type", "5/10",
    /// "10/20". A null reply leaves just the placeholder.
    /// </summary>
    void AssignBlindTypeValue(SFSObject value)
    {
        BlindTypeValue = value;
        SelectBlindType.captionText.text = "Select Blind Type";
        SelectBlindType.options.Clear();
        SelectBlindType.options.Add(new Dropdown.OptionData() { text = "Select Blind Type" });
        if (value != null)
        {
            for (int i = 0; i < value.GetUtfStringArray("bigBlindList").Length; i++)
            {
                SelectBlindType.options.Add(new Dropdown.OptionData() { text = value.GetUtfStringArray("smallBlindList")[i] + "/" + value.GetUtfStringArray("bigBlindList")[i] });
            }
        }
    }



    /// <summary>
    /// Reached through Invoke by method name, so renaming it would silently stop those delayed
    /// calls.
    /// </summary>
    void HideNotificationPopUp()
    {
        try
        {
            if (PopUpAnimationScript.instance != null)
            {
                PopUpAnimationScript.instance.HidePopUpAnimation();
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Exception in HideNotificationPopUp : " + ex.Message);
        }
    }

    /// <summary>
    /// Sets the confirmation text before showing the popup, so the popup is never shown with the
    /// old text.
    /// </summary>
    public void ConfromationPopUp(string msg)
    {
        ConformationText.text = msg;
        ConfirmPopUp.SetActive(true);
    }
    /// <summary>
    /// Removes the listeners so this lobby stops handling events before the scene changes. The
    /// socket is closed only when heading to LoginScene; other targets keep the connection. The
    /// popup is hidden after 1 second and the scene loads after 2.
    /// </summary>
    void OnLogOut(BaseEvent e)
    {
        smartFox.RemoveAllEventListeners();
        if (NavigateToScene == "LoginScene")
        {
            smartFox.Disconnect();
        }
        Invoke("NavigateToSceneWithDelay", 2.0f);
        Invoke("HideNotificationPopUp", 1.0f);
    }

    // Login Region -------------------------------------

    void SendLoginRequest()
    {
        try
        {

            // Uses the user name, password and landing zone copied in Initialize.
            smartFox.Send(new Sfs2X.Requests.LoginRequest(PlayerId, Password, ZoneName));
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    void SendJoinRoomRequest()
    {
        try
        {
            // Joins by room name. The result comes back through OnJoinRoom or OnJoinRoomError.
            smartFox.Send(new Sfs2X.Requests.JoinRoomRequest(RoomToJoin));
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Falls back to the shared connection when the field was cleared. If both are null, Send
    /// throws NullReferenceException. The LOGOUT event then drives navigation in OnLogOut.
    /// </summary>
    public void SendLogoutRequest()
    {
        if (smartFox == null)
        {
            smartFox = SmartFoxConnection.Connection;
        }
        smartFox.Send(new LogoutRequest());
    }
    //------------------------------------------------

    public void GetFooterValue()
    {
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("userName", UserData.user_name);
        // int.Parse throws FormatException when user_id is not numeric, and the request is then
        // not sent.
        obj.PutInt("userId", int.Parse(UserData.user_id));
        smartFox.Send(new ExtensionRequest("Footer", obj, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Updates the footer's request count locally before sending; the server reply case does
    /// nothing.
    /// </summary>
    public void AcceptOrRejectRequest(int requestid, int requeststatus)
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("requestId", requestid);
        obj.PutInt("requestStatus", requeststatus);
        FooterController.instance.UpdateNumberText();
        smartFox.Send(new ExtensionRequest("AcceptOrRejectRequest", obj, smartFox.LastJoinedRoom));

    }

    /// <summary>
    /// Each public request first checks the internet and re-runs RegisterListeners, which returns
    /// early once registered, then shows the loader until the reply case hides it. Sorting comes
    /// from TournamenttRequestParameters, and the time zone is passed along with the request.
    /// </summary>
    public void SendGetAllTournaments()
    {
        LandingScreenScript.instance.CheckInternetConnection();
        RegisterListeners();
        Loader.SetActive(true);
        ISFSObject obj = new SFSObject();
        obj.PutInt("userId", int.Parse(UserData.user_id));
        obj.PutUtfString("sort_field", TournamenttRequestParameters.instance.SortField);
        obj.PutUtfString("sort_key", TournamenttRequestParameters.instance.SortKey);
        obj.PutUtfString("moneyType", LandingScreenScript.GameMoneytype);
        obj.PutUtfString("ptime_zone", UserData.timeZone);

        smartFox.Send(new ExtensionRequest(GET_ALL_TOURNAMENT, obj, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Asks for the blind, chip and stake lists of one pot type; the reply is handled in the
    /// GET_ALL_DROPDOWN_DATA_SIT_AND_GO case.
    /// </summary>
    public void SendAllDropDownDataRequest(int potTypeId)
    {
        LandingScreenScript.instance.CheckInternetConnection();
        RegisterListeners();
        Loader.SetActive(true);
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("moneyType", LandingScreenScript.GameMoneytype);
        obj.PutInt("potTypeId", potTypeId);
        smartFox.Send(new ExtensionRequest(GET_ALL_DROPDOWN_DATA_SIT_AND_GO, obj, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Filters and sorting come from HoldEmRequestParameters, and the money type from the landing
    /// screen. The request is dumped to the log before sending.
    /// </summary>
    public void SendGetGameTablesInfoRequest()
    {
        LandingScreenScript.instance.CheckInternetConnection();
        RegisterListeners();
        Loader.SetActive(true);
        ISFSObject obj = new SFSObject();
        obj.PutUtfString("game_name", HoldEmRequestParameters.instance.GameName);
        obj.PutUtfString("money_type", LandingScreenScript.GameMoneytype);
        obj.PutUtfString("hide_full", HoldEmRequestParameters.instance.HideFull);
        obj.PutUtfString("sort_field", HoldEmRequestParameters.instance.SortField);
        obj.PutUtfString("sort_key", HoldEmRequestParameters.instance.SortKey);

        Debug.Log("Request for GetGameTablesInfo " + obj.GetDump());

        smartFox.Send(new ExtensionRequest(GET_GAME_TABLE_INFO, obj, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Remembered from the last register call and checked when the tournament table name arrives.
    /// </summary>
    string selectedTournamentStatus = string.Empty;
    /// <summary>
    /// The status sent is the inverse of the one passed in: 1 becomes 0, and any other value, such
    /// as 0, becomes 1. The parameter shadows the field, hence the this qualifier on the last line.
    /// </summary>
    public void SendRegisterUnregisterTournamentRequest(int TournamentId, int RegisterStatus, string selectedTournamentStatus)
    {
        LandingScreenScript.instance.CheckInternetConnection();
        Loader.SetActive(true);
        ISFSObject obj = new SFSObject();
        if (RegisterStatus == 1)
        {
            RegisterStatus = 0;
        }
        else
        {
            RegisterStatus = 1;
        }
        obj.PutInt("tournamentId", TournamentId);
        obj.PutInt("userId", int.Parse(UserData.user_id));
        obj.PutInt("status", RegisterStatus);
        obj.PutUtfString("timeZone", UserData.timeZone);
        smartFox.Send(new ExtensionRequest(REGISTER_UNREGISTER_TOURNAMENT, obj, smartFox.LastJoinedRoom));
        this.selectedTournamentStatus = selectedTournamentStatus;
    }

    /// <summary>
    /// Reuses the shared client when SmartFoxConnection reports it initialized. Otherwise it
    /// creates a new client only if none is held, without connecting it.
    /// </summary>
    void CheckConnectionStatus()
    {
        if (SmartFoxConnection.IsInitialized)
        {
            smartFox = SmartFoxConnection.Connection;
            Debug.Log("SmartFox IsInitialized");
        }
        else
        {
            Debug.Log("In Not Initialized Part");
            if (smartFox == null)
            {
                smartFox = new SmartFox();
            }
            return;
        }
    }

    /// <summary>
    /// Copies the server address, credentials, landing zone and landing room from the static
    /// holders, which is why Inspector values do not survive Start.
    /// </summary>
    void Initialize()
    {
        ServerIP = ServerData._ServerIP;
        ServerPort = ServerData._ServerPort;
        PlayerId = UserData.user_name;
        Password = UserData.Password;
        ZoneName = ZoneAndNavigationManager._LandingZoneName;
        Debug.Log("RoomToJoin :" + ZoneAndNavigationManager._LandingRoomName);
        RoomToJoin = ZoneAndNavigationManager._LandingRoomName;
    }

    /// <summary>
    /// The scene loaded by NavigateToSceneWithDelay after a logout; every navigation path sets it
    /// before calling SendLogoutRequest.
    /// </summary>
    public string NavigateToScene = string.Empty;
    /// <summary>
    /// Called by name through Invoke from OnLogOut.
    /// </summary>
    public void NavigateToSceneWithDelay()
    {
        SceneManager.LoadScene(NavigateToScene);
    }

    /// <summary>
    /// Stores the table and its seat count in static holders for the next scene, then logs out so
    /// OnLogOut loads "TexasHoldEm".
    /// </summary>
    public void OnTableItemClick(string TableNameToJoin, int TotalNoOfPlayer)
    {
        NavigateToScene = "TexasHoldEm";
        LandingScreenScript.instance.NavigateToScene = "TexasHoldEm";
        ZoneAndNavigationManager._RoomToJoin = TableNameToJoin;
        TotalTableSeat = TotalNoOfPlayer;
        SendLogoutRequest();
    }

    /// <summary>
    /// The loader stays on until the GET_TOURNAMENT_INFO reply fills TournamentInfoResponse.
    /// </summary>
    public void OnTournamentItemClick(int TournamentId)
    {
        Loader.SetActive(true);
        ISFSObject obj = new SFSObject();

        obj.PutInt("tournamentId", TournamentId);
        obj.PutInt("userId", int.Parse(UserData.user_id));
        smartFox.Send(new ExtensionRequest(GET_TOURNAMENT_INFO, obj, smartFox.LastJoinedRoom));
    }


    /// <summary>
    /// The placeholder caption means no pot type is chosen. In that case the blind dropdown goes
    /// back to its placeholder and the buy-in slider to 0 instead of sending a request.
    /// </summary>
    public void OnClickPotypeselection()
    {
        if (SelectPotType.captionText.text != "Select Pot Type")
        {
            // The caption text is the dictionary key. A caption missing from PotTypeIds throws
            // KeyNotFoundException.
            SendAllDropDownDataRequest(PotTypeIds[SelectPotType.captionText.text]);
        }
        else
        {
            SelectBlindType.options.Clear();
            SelectBlindType.captionText.text = "Select Blind Type";
            SelectBlindType.options.Add(new Dropdown.OptionData() { text = "Select Blind Type" });
            BuyInScrollBar.value = 0;
        }
    }

    /// <summary>
    /// Requests the prize pool and fee options for one stake id; the reply goes to
    /// AssignValueToFee_Slider_Prize.
    /// </summary>
    void GetPrize_n_Fee(int blindID)
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("blindId", blindID);
        obj.PutUtfString("moneyType", LandingScreenScript.GameMoneytype);
        smartFox.Send(new ExtensionRequest(PRIZEPOOL_AND_FEE_FOR_SIT_AND_GO, obj, smartFox.LastJoinedRoom));
    }
    /// <summary>
    /// Dropdown index 0 is the placeholder, so the stake is stakeIdList[value - 1]: value 2 selects
    /// stakeIdList[1]. This needs a real selection and a stored BlindTypeValue from a dropdown
    /// reply.
    /// </summary>
    public void OnClickBlindType()
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("blindId", BlindTypeValue.GetIntArray("stakeIdList")[SelectBlindType.value - 1]);
        obj.PutUtfString("moneyType", LandingScreenScript.GameMoneytype);
        smartFox.Send(new ExtensionRequest(PRIZEPOOL_AND_FEE_FOR_SIT_AND_GO, obj, smartFox.LastJoinedRoom));
    }


    /// <summary>
    /// Starting index into the prize and fee lists; this class never assigns it, so it holds the
    /// int default 0 and the first entry is shown.
    /// </summary>
    int FeeIndex;

    /// <summary>
    /// The last prize and fee reply, read again whenever the slider moves or SetSlider runs.
    /// </summary>
    SFSObject Fee_Slider_Prize_Obj;

    /// <summary>
    /// The sit-and-go tournament currently chosen on the slider; OnClickPLayInSit_Go sends it.
    /// </summary>
    int TournamentId;

    /// <summary>
    /// The three lists are parallel per buy-in option. The slider range is set to their indexes: 3
    /// entries give a min of 0 and a max of 2. The slider is set to 0, and the labels show entry
    /// FeeIndex.
    /// </summary>
    void AssignValueToFee_Slider_Prize(SFSObject Obj)
    {
        Fee_Slider_Prize_Obj = Obj;
        if (Obj != null && Obj.GetIntArray("prizePoolList").Length > 0)
        {
            Prize.text = Obj.GetIntArray("prizePoolList")[FeeIndex].ToString();
            BuyIn.text = Obj.GetIntArray("entryFeesList")[FeeIndex].ToString();
            TournamentId = Obj.GetIntArray("tournamentIdList")[FeeIndex];
            BuyInScrollBar.minValue = 0;
            BuyInScrollBar.maxValue = Obj.GetIntArray("prizePoolList").Length - 1;
            BuyInScrollBar.value = 0;
            Fee_Prize_Index = FeeIndex;
        }
    }
    /// <summary>
    /// Index of the option shown on the labels, kept so SetSlider can put the slider back on it.
    /// </summary>
    int Fee_Prize_Index;
    /// <summary>
    /// Restores the slider to the remembered option once a reply has been stored; with no reply it
    /// does nothing.
    /// </summary>
    public void SetSlider()
    {
        if (Fee_Slider_Prize_Obj != null)
        {
            if (Fee_Prize_Index != Fee_Slider_Prize_Obj.GetIntArray("prizePoolList").Length - 1)
            {
                // The slider's range is 0..count-1 (AssignValueToFee_Slider_Prize), so the index
                // is the slider value: with 5 entries index 2 gives 2. The last index goes to the
                // else branch and is set to the range's end.
                BuyInScrollBar.value = Fee_Prize_Index;
            }
            else
            {
                BuyInScrollBar.value = BuyInScrollBar.maxValue;
            }
        }
    }
    /// <summary>
    /// Registers for whichever tournament the slider last selected; the reply is handled in the
    /// SIT_AND_GO_REGISTRATION case.
    /// </summary>
    public void OnClickPLayInSit_Go()
    {
        ISFSObject obj = new SFSObject();
        obj.PutInt("tournamentId", TournamentId);
        obj.PutInt("userId", int.Parse(UserData.user_id));
        smartFox.Send(new ExtensionRequest(SIT_AND_GO_REGISTRATION, obj, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Reads the slider position as an index into the parallel lists and updates the prize, the fee
    /// and the chosen tournament together, so they always belong to one option.
    /// </summary>
    public void OnValueChangeOfBuyInSlider()
    {
        SliderValueChanging = true;
        if (Fee_Slider_Prize_Obj != null && Fee_Slider_Prize_Obj.GetIntArray("prizePoolList").Length > 0)
        {
            Fee_Prize_Index = IndexCalculation(Fee_Slider_Prize_Obj.GetIntArray("prizePoolList").Length);
            Prize.text = Fee_Slider_Prize_Obj.GetIntArray("prizePoolList")[Fee_Prize_Index].ToString();
            BuyIn.text = Fee_Slider_Prize_Obj.GetIntArray("entryFeesList")[Fee_Prize_Index].ToString();
            TournamentId = Fee_Slider_Prize_Obj.GetIntArray("tournamentIdList")[Fee_Prize_Index];
        }
    }

    /// <summary>
    /// Truncates the slider value to an int: 2.7 gives 2. With the range 0..count-1 this stays a
    /// valid index.
    /// </summary>
    int IndexCalculation(int listLength)
    {
        return (int)BuyInScrollBar.value;
    }

    /// <summary>
    /// Goes back through a logout; OnLogOut keeps the socket open and loads LandingScreen.
    /// </summary>
    public void OnHoldEmScreenBackButton()
    {
        NavigateToScene = "LandingScreen";
        SendLogoutRequest();
    }

    /// <summary>
    /// Targeting LoginScene makes OnLogOut also disconnect the socket before loading that scene.
    /// </summary>
    public void DisconnectConnection()
    {
        NavigateToScene = "LoginScene";
        SendLogoutRequest();
    }
}
