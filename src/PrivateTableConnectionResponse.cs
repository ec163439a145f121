using UnityEngine;
using System.Collections.Generic;
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PrivateTableConnectionResponse : MonoBehaviour
{
    #region Connection

    public static PrivateTableConnectionResponse instance;

    [Header("Connection Parameters")]
    public string ServerIP;
    public int ServerPort;

    [Header("Login Parameters")]
    public string PlayerId;
    string Password;
    public string ZoneName;
    public string RoomToJoin;

    SmartFox smartFox;

    #endregion Connection

    #region References

    [Header("References")]
    public GameObject Loader;

    public GameObject BlackLayer;
    public GameObject GamePlayLoader;

    #endregion References

    public const string GET_ALL_MY_PRIVATE_TABLES = "GetAllMyPrivateTables";
    public const string FILL_DROPDOWN_PRIVATE_TBALE = "FillDropDownPrivateTable";
    public const string GET_TABLE_CHARGE_FOR_PRIVATE_TABLE = "GetTableChargeForPrivateTable";
    public const string GET_PRIVATE_TBALE_ID = "GetPrivateTableId";
    public const string GET_BUY_IN = "GetBuyIn";
    public const string GET_STAKES = "GetStakes";
    public const string CREATE_PRIVATE_TABLE = "CreatePrivateTable";
    public const string GET_All_MY_INIVITATION_PRIVATE_TABLE = "GetAllMyInvitationPrivateTables";

    public static event OnGetAllMyPrivateTableResponse OnGetAllMyPrivateTableResponseAssigned; // event
    public delegate void OnGetAllMyPrivateTableResponse();

    public static event OnFillDropDownPrivateTableResponse OnFillDropDownPrivateTableResponseAssigned;   // event
    public delegate void OnFillDropDownPrivateTableResponse();

    public static event OnGetBuyInResponse OnGetBuyInResponseAssigned;   // event
    public delegate void OnGetBuyInResponse();

    public static event OnGetStakesResponse OnGetStakesResponseAssigned;   // event
    public delegate void OnGetStakesResponse();

    int selectedMinBuyIn = 400;
    int tableCharge = 50;
    public int MinRequiredBalance
    {
        get
        {
            return selectedMinBuyIn + tableCharge;
        }
    }

    #region UnityFunctions    

    private void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        instance = this;
        smartFox = SmartFoxConnection.Connection;

        Initialize();
        RegisterListeners();
        if (smartFox.LastJoinedRoom != null) GetAllMyInvitationPrivateTablesInfo();

        if (UserData.LastLevel == "Personal_profile" || UserData.LastLevel == "InviteFriends")
        {
            CreatePrivateTableController.instance.TableIdAssign(UserData.privateTableId);

            print("if(UserData.LastLevel == Personal_profile||(UserData.LastLevel ==LandingScreen)){");

            UserData.LastLevel = string.Empty;
            Loader.SetActive(false);
        }
    }

    void RegisterListeners_Login()
    {
        try
        {
            RegisterListeners();
            if (!SmartFoxConnection.IsInitialized)
            {
                Debug.Log("SmartFox Status :" + smartFox.IsConnected);
                Debug.Log("Sending Connection Request");
                if (!smartFox.IsConnected)
                {
                    Debug.Log("Sending Connection Request");
                    smartFox.Connect(ServerIP, ServerPort);
                }
            }
            else
            {
                Debug.Log("SmartFox Status :" + smartFox.IsConnected);
                if (smartFox.IsConnected)
                {
                    SendLoginRequest();
                }
                else
                {
                    smartFox.Connect(ServerIP, ServerPort);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    void OnDisable()
    {
        RemoveAllEventListeners();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        try
        {
            if (smartFox != null)
            {
                smartFox.ProcessEvents();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    #endregion UnityFunctions

    private void PlayLoader()
    {
        GamePlayLoader.SetActive(true);
    }

    bool goToTable = false;

    #region Event_Listeners

    bool assignLocalInfo = false;

     public void OnClickTable(string ID_Text, string Blind_Text, string BuyIn_Text, string PotType_Text, string RequestSent_Text, string Players_Text, string Status_Text)
      {
        Debug.Log("OnClickTable !!!!!!!!!!!!!!!!!!!!!!!!");
        assignLocalInfo = true;

        Debug.Log("ID_Text : " + ID_Text + ",  " + "Blind_Text : " + Blind_Text + " , " + "BuyIn_Text : " + BuyIn_Text + " , " + "PotType_Text : " + PotType_Text + " , " + "RequestSent_Text : " + RequestSent_Text + " , " + "Players_Text : " + Players_Text + " , " + "Status_Text : " + Status_Text);
    }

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
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN, OnJoinRoom);
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnJoinRoomError);
            smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            smartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
            Debug.Log("Listeners Registered");
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    // Function To call When Extension Response Received.
    void OnExtensionResponse(BaseEvent e)
    {
        ISFSObject dataObject = (SFSObject)e.Params["params"];
        string cmd = (string)e.Params["cmd"];

        switch (cmd)
        {
            case GET_ALL_MY_PRIVATE_TABLES:
                Debug.Log("Response of GetAllMyPrivateTables " + dataObject.GetDump());
                try
                {
                    GetAllMyPrivateTableResponse.instance.tableNameList = dataObject.GetUtfStringArray("tableNameList");
                    GetAllMyPrivateTableResponse.instance.minPlayersList = dataObject.GetIntArray("minPlayersList");
                    GetAllMyPrivateTableResponse.instance.buyInList = dataObject.GetUtfStringArray("buyInList");
                    GetAllMyPrivateTableResponse.instance.dbResult = dataObject.GetUtfString("dbResult");
                    GetAllMyPrivateTableResponse.instance.maxPlayersList = dataObject.GetIntArray("maxPlayersList");
                    GetAllMyPrivateTableResponse.instance.bigBlindList = dataObject.GetIntArray("bigBlindList");
                    GetAllMyPrivateTableResponse.instance.blindsList = dataObject.GetUtfStringArray("blinds");
                    GetAllMyPrivateTableResponse.instance.smallBlindList = dataObject.GetIntArray("smallBlindList");
                    GetAllMyPrivateTableResponse.instance.potTypeList = dataObject.GetUtfStringArray("potTypeList");
                    GetAllMyPrivateTableResponse.instance.gameDetailsIdList = dataObject.GetUtfStringArray("gameDetailsIdList");
                    GetAllMyPrivateTableResponse.instance.totalRequestSentList = dataObject.GetIntArray("totalRequestSentList");
                    GetAllMyPrivateTableResponse.instance.statusList = dataObject.GetUtfStringArray("statusList");
                    GetAllMyPrivateTableResponse.instance.joinPlayersList = dataObject.GetIntArray("joinPlayersList");

                    OnGetAllMyPrivateTableResponseAssigned(); // event call                     
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }

                break;
            case FILL_DROPDOWN_PRIVATE_TBALE:
                Debug.Log("Response of FillDropDownPrivateTable " + dataObject.GetDump());

                FillDropDownPrivateTableResponse.instance.dbResult = dataObject.GetBool("dbResult");
                FillDropDownPrivateTableResponse.instance.maxPlayersList = dataObject.GetUtfStringArray("maxPlayersList");
                FillDropDownPrivateTableResponse.instance.stakeIdList = dataObject.GetIntArray("stakeIdList");
                FillDropDownPrivateTableResponse.instance.potTypeIdList = dataObject.GetIntArray("potTypeIdList");
                FillDropDownPrivateTableResponse.instance.bigBlindList = dataObject.GetUtfStringArray("bigBlindList");
                FillDropDownPrivateTableResponse.instance.smallBlindList = dataObject.GetUtfStringArray("smallBlindList");
                FillDropDownPrivateTableResponse.instance.blindsList = dataObject.GetUtfStringArray("blinds");
                FillDropDownPrivateTableResponse.instance.potTypeList = dataObject.GetUtfStringArray("potTypeList");
                FillDropDownPrivateTableResponse.instance.errorMessage = dataObject.GetUtfString("errorMessage");
                FillDropDownPrivateTableResponse.instance.tableTypeIdList = dataObject.GetIntArray("tableTypeIdList");
                FillDropDownData = dataObject;
                Debug.Log("maxPlayersList : ");
                for (int i = 0; i < FillDropDownPrivateTableResponse.instance.maxPlayersList.Length; i++)
                {
                    Debug.Log("ID : " + FillDropDownPrivateTableResponse.instance.maxPlayersList[i]);
                }
                OnFillDropDownPrivateTableResponseAssigned(); // event call
                break;
            case GET_TABLE_CHARGE_FOR_PRIVATE_TABLE:
                Debug.Log("Response of GetTableChargeForPrivateTable " + dataObject.GetDump());

                FillDropDownPrivateTableResponse.instance.tableCharge = dataObject.GetDouble("charge");
                tableCharge = (int)dataObject.GetDouble("charge");
                CreatePrivateTableController.instance.AssignTableCharge();
                break;
            case GET_PRIVATE_TBALE_ID:
                Debug.Log("Response of GetPrivateTableId " + dataObject.GetDump());

                if (dataObject.GetBool("dbResult"))
                {
                    FillDropDownPrivateTableResponse.instance.ID = dataObject.GetInt("id");
                    UserData.ID = FillDropDownPrivateTableResponse.instance.ID;
                    FillDropDownPrivateTableResponse.instance.TableID = dataObject.GetUtfString("table_id");

                    CreatePrivateTableController.instance.TableIdAssign(FillDropDownPrivateTableResponse.instance.TableID);
                }
                break;
            case GET_BUY_IN:
                Debug.Log("Response of GetBuyIn " + dataObject.GetDump());

                try
                {
                    GetBuyInResponse.instance.dbResult = dataObject.GetBool("dbResult");
                    GetBuyInResponse.instance.buyIn = new string[1];
                    GetBuyInResponse.instance.buyIn[0] = dataObject.GetUtfString("minBuyIn") + "/" + dataObject.GetUtfString("maxBuyIn");
                    OnGetBuyInResponseAssigned(); // event call                     
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                break;
            case GET_STAKES:
                Debug.Log("Response of GetStakes " + dataObject.GetDump());

                try
                {
                    OnGetStakesResponseAssigned(); // event call  
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                break;
            case CREATE_PRIVATE_TABLE:
                UserData.NameOfSelectedFriend.Clear();
                UserData.IDOfSelectedFriend.Clear();
                

                Debug.Log("Response of CreatePrivateTable " + dataObject.GetDump());

                try
                {
                    if (dataObject.GetBool("Status"))
                    {
                        ZoneAndNavigationManager._RoomToJoin = dataObject.GetUtfString("tableId");

                        Debug.Log("_GamePlayZone change hear ");
                        UserData.privateTableId = dataObject.GetUtfString("tableId");
                        UserData.privateID = dataObject.GetLong("id");
                        ZoneAndNavigationManager._GamePlayZone = ZoneAndNavigationManager._PrivateTableZoneName;
                        MessageManager.instance.ShowToastMessage(dataObject.GetUtfString("CreatePrivateRoomStatus"));
                        goToTable = true;
                        Invoke("SendLogoutRequest", 4f);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
                // Not created: the black layer and loader go, so the form can be sent again.
                if (!goToTable)
                {
                    BlackLayer.SetActive(false);
                    GamePlayLoader.SetActive(false);
                }
                break;
            case GET_All_MY_INIVITATION_PRIVATE_TABLE:
                {
                    Debug.Log("Response of GetAllMyInvitationPrivateTables " + dataObject.GetDump());

                    if (dataObject.GetBool("dbResult"))
                    {
                        Debug.Log("requestIds ::: " + dataObject.GetIntArray("requestIds").Length);
                        InvitedFriendsTable.instance.RequestIds.AddRange(dataObject.GetIntArray("requestIds"));
                        InvitedFriendsTable.instance.InvitedbyList.AddRange(dataObject.GetUtfStringArray("invitedbyList"));
                        InvitedFriendsTable.instance.TableNames.AddRange(dataObject.GetUtfStringArray("tableNames"));
                        InvitedFriendsTable.instance.BuyInList.AddRange(dataObject.GetUtfStringArray("buyInList"));
                        InvitedFriendsTable.instance.BlindList.AddRange(dataObject.GetUtfStringArray("blindList"));
                        InvitedFriendsTable.instance.MinPlayers.AddRange(dataObject.GetUtfStringArray("minPlayers"));
                        InvitedFriendsTable.instance.MaxPlayers.AddRange(dataObject.GetUtfStringArray("maxPlayers"));
                        InvitedFriendsTable.instance.GameType.AddRange(dataObject.GetUtfStringArray("gameType"));
                        InvitedFriendsTable.instance.TableStatus.AddRange(dataObject.GetIntArray("tableStatus"));
                        InvitedFriendsTable.instance.TableRequestStatus.AddRange(dataObject.GetIntArray("tableRequestStatus"));

                        Debug.Log("tableStatus ::: " + dataObject.GetIntArray("tableStatus").Length);
                    }
                }
                break;
            case "Footer":
                if (dataObject.GetBool("dbResult"))
                {
                    UserData.real_money = dataObject.GetDouble("real_money").ToString();
                    UserData.virtual_money = dataObject.GetDouble("virtual_money").ToString();
                    UserData.Courrency_Code = dataObject.GetUtfString("currncy_code");
                    UserData.User_Level = dataObject.GetUtfString("level");
                    LandingScreen_GetDetails.mLandingScreen_GetDetails.AssignFooter();
                }
                break;
            case "RequestNotification":
                Debug.Log("Response of " + cmd + " " + dataObject.GetDump());
                break;
            case "AcceptOrRejectRequest":
                Debug.Log("Response of AcceptOrRejectRequest " + dataObject.GetDump());
                Debug.Log("message : " + dataObject.GetUtfString("message"));
                break;
        }
    }
    void OnConnection(BaseEvent e)
    {
        Debug.Log(e.Params["reason"]);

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

    void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("Connection Lost :" + e.Params["reason"]);
        RemoveOldConnection();

        if (e.Params["reason"] as string == "idle")
        {
            Debug.Log("Trying to reconnect ");

            Initialize();
            CheckConnectionStatus();
            RegisterListeners_Login();
        }
        else
        {
            if (smartFox != null)
            {
                smartFox.RemoveAllEventListeners();
            }
            SceneManager.LoadScene("LandingScreen");
        }
    }

    void RemoveOldConnection()
    {
        smartFox.RemoveAllEventListeners();
        smartFox = null;
        SmartFoxConnection.Connection = null;
    }

    void OnLogin(BaseEvent e)
    {
        Debug.Log(e.Params["reason"]);
        SendJoinRoomRequest();
    }

    void OnLoginError(BaseEvent e)
    {
        Debug.Log("Login Error :" + e.Params["reason"]);
    }

    void OnUserEnterRoom(BaseEvent e)
    {
    }

    void OnLogOut(BaseEvent e)
    {
        smartFox.RemoveAllEventListeners();

        if (goToTable)
        {
            SceneManager.LoadScene("TexasHoldEm");
        }

    }

    void OnUserLeaveRoom(BaseEvent e)
    {

    }

    void OnUserExitRoom(BaseEvent e)
    {
        User user = (User)e.Params["user"];
        Room room = (Room)e.Params["room"];
    }

    void OnJoinRoom(BaseEvent e)
    {
        Room room = (Room)e.Params["room"];

        Debug.Log("SuccessFully Joined lobby room : " + room.Name + " Current Zone is : " + smartFox.CurrentZone);
        GetFooterValue();
        SendGetAllPrivateTablesRequest();
        GetAllMyInvitationPrivateTablesInfo();
    }

    void OnJoinRoomError(BaseEvent e)
    {
        Debug.Log("Room Joined Error :" + e.Params["error"]);
        Debug.Log("Room Joined Error :" + e.Params["reason"]);
    }

    #endregion Event_Listeners

    #region Requests

    public void DisconnectConnection()
    {
        RemoveAllEventListeners();
        smartFox.Disconnect();
    }

    void SendLoginRequest()
    {
        try
        {
            Debug.Log("SendLoginRequest");
            smartFox.Send(new LoginRequest(PlayerId, Password, ZoneName));
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    public void SendLogoutRequest()
    {
        smartFox.Send(new Sfs2X.Requests.LogoutRequest());
    }

    void SendJoinRoomRequest()
    {
        try
        {
            smartFox.Send(new JoinRoomRequest(RoomToJoin));
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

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

    public void SendGetAllPrivateTablesRequest()
    {
        ISFSObject dataObject = new SFSObject();

        dataObject.PutInt("userId", int.Parse(UserData.user_id));
        if (PrivateTableManagerScript.instance.MoneyType == "Virtual Money")
        {
            dataObject.PutUtfString("money_type", "virtual_money");
        }
        else
        {
            dataObject.PutUtfString("money_type", PrivateTableManagerScript.instance.MoneyType);
        }
        dataObject.PutUtfString("active", PrivateTableManagerScript.instance.Active);
        dataObject.PutUtfString("inactive", PrivateTableManagerScript.instance.InActive);
        dataObject.PutUtfString("sort_field", PrivateTableManagerScript.instance.SortField);
        dataObject.PutUtfString("sort_key", PrivateTableManagerScript.instance.SortKey);

        Debug.Log("Request for GetAllMyPrivateTables " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(GET_ALL_MY_PRIVATE_TABLES, dataObject, smartFox.LastJoinedRoom));
    }

    public void SendFillDropDownPrivateTableRequest()
    {
        LandingScreenScript.instance.CheckInternetConnection();

        ISFSObject dataObject = new SFSObject();

        dataObject.PutUtfString("gameName", "Texas Holdem");

        Debug.Log("Request for FillDropDownPrivateTable " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(FILL_DROPDOWN_PRIVATE_TBALE, dataObject, smartFox.LastJoinedRoom));
    }

    public void GetTableChargeForPrivateTableRequest()
    {
        ISFSObject dataObject = new SFSObject();

        Debug.Log("Request for GetTableChargeForPrivateTable " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(GET_TABLE_CHARGE_FOR_PRIVATE_TABLE, dataObject, smartFox.LastJoinedRoom));
    }

    public void GetPrivateTableIDRequest()
    {
        ISFSObject dataObject = new SFSObject();

        dataObject.PutInt("userId", int.Parse(UserData.user_id));
        string moneyType = "Virtual Money";
        if (LandingScreenScript.GameMoneytype == "Virtual Money")
        {
            moneyType = "virtual_money";
        }
        else
        {
            moneyType = "real_money";
        }
        dataObject.PutUtfString("moneyType", moneyType);
        dataObject.PutUtfString("hrkuch", "hrkuch");

        Debug.Log("Request for GetPrivateTableId " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(GET_PRIVATE_TBALE_ID, dataObject, smartFox.LastJoinedRoom));
    }

    int selectedStakeId;
    ISFSObject FillDropDownData;

    public void SendGetBuyInRequest(int stakeIndex)
    {
        selectedStakeId = FillDropDownData.GetIntArray("stakeIdList")[stakeIndex];

        GetBuyInResponse.instance.buyIn = new string[1];
        Debug.Log("stakeId : " + stakeIndex);
        if (stakeIndex > FillDropDownData.GetUtfStringArray("minBuyInList").Length - 1)
        {
            stakeIndex = FillDropDownData.GetUtfStringArray("minBuyInList").Length - 1;
        }
        string minBuyInText = FillDropDownData.GetUtfStringArray("minBuyInList")[stakeIndex];
        GetBuyInResponse.instance.buyIn[0] = minBuyInText + "/" + FillDropDownData.GetUtfStringArray("maxBuyInList")[stakeIndex];
        OnGetBuyInResponseAssigned(); // event call  
        minBuyInText = minBuyInText.ToLower();
        if (minBuyInText.Contains("k"))
        {
            selectedMinBuyIn = (int)(float.Parse(minBuyInText.Replace("k", string.Empty), System.Globalization.CultureInfo.InvariantCulture) * 1000);
        }
        else
        {
            selectedMinBuyIn = int.Parse(minBuyInText);
        }
        Debug.Log("Buy in : " + selectedMinBuyIn);
    }

    public void SendGetStakesRequest(int BuyInId)
    {
        ISFSObject dataObject = new SFSObject();

        dataObject.PutInt("buyInId", BuyInId);

        Debug.Log("Request for GetStakes " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(GET_STAKES, dataObject, smartFox.LastJoinedRoom));
    }

    public void SendCreatePrivateTableRequest()
    {
        if (!BlackLayer.activeSelf)
        {
            BlackLayer.SetActive(true);
            ISFSObject dataObject = new SFSObject();

            dataObject.PutInt("maxPlayerId", CreatePrivateTableController.instance.maxPlayers);
            dataObject.PutDouble("amount", FillDropDownPrivateTableResponse.instance.tableCharge);
            dataObject.PutInt("stakeId", selectedStakeId);
            dataObject.PutUtfString("moneyType", LandingScreenScript.GameMoneytype);
            dataObject.PutInt("userId", CreatePrivateTableController.instance.userId);
            Debug.Log("Request for CreatePrivateTable " + dataObject.GetDump());
            PlayLoader();

            smartFox.Send(new ExtensionRequest(CREATE_PRIVATE_TABLE, dataObject, smartFox.LastJoinedRoom));
        }
    }
    public void GetAllMyInvitationPrivateTablesInfo()
    {
        ISFSObject dataObject = new SFSObject();
        dataObject.PutInt("userId", int.Parse(UserData.user_id));
        Debug.Log("Request for GetAllMyInvitationPrivateTables " + dataObject.GetDump());

        smartFox.Send(new ExtensionRequest(PrivateTableConnectionResponse.GET_All_MY_INIVITATION_PRIVATE_TABLE, dataObject, smartFox.LastJoinedRoom));
    }

    public void GetFooterValue()
    {
        ISFSObject dataObject = new SFSObject();
        dataObject.PutUtfString("userName", UserData.user_name);
        dataObject.PutInt("userId", int.Parse(UserData.user_id));
        Debug.Log("request for Footer " + dataObject.GetDump());
        smartFox.Send(new ExtensionRequest("Footer", dataObject, smartFox.LastJoinedRoom));
    }

    public void AcceptOrRejectPrivateTableRequest(int requestid, int requeststatus)
    {
        ISFSObject dataObject = new SFSObject();
        dataObject.PutInt("requestId", requestid);
        dataObject.PutInt("requestStatus", requeststatus);
        Debug.Log("Request for AcceptOrRejectRequest " + dataObject.GetDump());
        FooterController.instance.UpdateNumberText();
        smartFox.Send(new ExtensionRequest("AcceptOrRejectRequest", dataObject, smartFox.LastJoinedRoom));
    }
    #endregion Requests

    void Initialize()
    {
        ServerIP = ServerData._ServerIP;
        ServerPort = ServerData._ServerPort;

        PlayerId = UserData.user_name;
        Password = UserData.Password;
        ZoneName = ZoneAndNavigationManager._LandingZoneName;
        RoomToJoin = ZoneAndNavigationManager._LandingRoomName;
    }
}
