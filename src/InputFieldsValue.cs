/*
 * Drives a profile-edit screen. It fills input fields and dropdowns from a user-detail web request
 * and several master-data requests, lets the player change them, and posts them back; it also
 * keeps a SmartFox connection for footer money data and friend-request notifications. Start fires
 * six web coroutines at once. The five list requests each store ids and names in parallel lists
 * and rebuild their dropdown with a placeholder at option 0, so dropdown value v maps to list
 * index v - 1. Replies can arrive in any order, so the saved choices are held in PlayerDetail and
 * the Player*ID fields, and whichever of list or detail arrives second applies the selection.
 * Country, state and city chain: a country selection requests its states and a state selection
 * requests its cities, and ProfileUpdate reads every dropdown back through the same v - 1 mapping.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using SimpleJSON;
using UnityEngine.SceneManagement;

using Kakera;

using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X;

public class InputFieldsValue : MonoBehaviour
{
   
   /// <summary>
   /// Set in Awake so other scripts can reach this component; if several instances wake, the last
   /// one assigned wins.
   /// </summary>
   public static InputFieldsValue instance;

    /// <summary>
    /// Each *_id list runs parallel to its *_string list: entry i of both describes the same item,
    /// shown as dropdown option i + 1 behind the placeholder. Gender, language, currency, recovery
    /// question and country lists only ever grow here, while state and city are cleared before each
    /// new request.
    /// </summary>
    public List<int> Country_id = new List<int>();
    public List<string> Country_string = new List<string>();

    public List<int> Gender_id = new List<int>();
    public List<string> Gender_string = new List<string>();

    public List<int> language_id = new List<int>();
    public List<string> language_string = new List<string>();

    public List<int> currency_id = new List<int>();
    public List<string> currency_string = new List<string>();

    public List<int> RecoveryQuestion_id = new List<int>();
    public List<string> RecoveryQuestion_string = new List<string>();

    public List<int> City_id = new List<int>();
    public List<string> City_string = new List<string>();

    public List<int> State_id = new List<int>();
    public List<string> State_string = new List<string>();

    //API parameter
    string CountryLocationType = "country";
    /// <summary>
    /// Sent as the pkey form field to the master-data endpoint to choose which option list comes
    /// back.
    /// </summary>
    string GenderString="gender";
    string LanguageString="language";
    string CurrencyString="currency";
    string RecoveryQuestionstring = "recovery_question";

    //Update profile parameter
    string UpdateProfileURL = "updateprofile";

    //Get ProfileDetails
    string UserDetailURL = "userdetail";

    //Get StateCity
    string CountryStateCityURL="getlocation_data";

   /// <summary>
   /// Six replies bump dataLoaded (GetUserDetail, the four master lists and the country list), and
   /// the loader hides once the count exceeds this value, so on the sixth reply in whatever order
   /// they come. A failed or empty reply still counts, because each coroutine increments before it
   /// checks the text.
   /// </summary>
   int MaxDataLoad = 5;

    /// <summary>
    /// Labels whose '*' marks SetStarRead recolours once at Start.
    /// </summary>
    public List<Text> NameOfField = new List<Text>();  // for star in difield name
    public float timer;
    public GameObject ImgPicker;

    // To get and set profile Info 
    public Image profilePic_profileEdit;
    public InputField FirstName;
    public InputField lastName;
    public InputField userName;
    public InputField Address;
    public InputField ZipCode;
    public InputField Email;
    public InputField MobileNo;
    public InputField RecoveryAnswer;
    public Dropdown Country;
    public Dropdown state;
    public Dropdown City;
    public Dropdown Gender;
    public Dropdown Currency;
    public Dropdown Language;
    public Dropdown RecoveryQuestion;


    // For testing purpose only
    public List<string> CountryList;
    public List<string> stateList;
    public List<string> CityList;
    public List<string> GenderList;
    public List<string> CurrencyList;
    public List<string> LanguageList;
    public List<string> RecoveryQuestionList;

    // For testing
    public string GenderName;
    public string LanguageName;
    public string CountryName;
    public string stateName;
    public string cityName;
    public string CurrencyName;
    public string recoveryName;

    public JSONArray CountryData;
    public JSONArray StateData;
    public JSONArray CityData;
    public JSONArray GenderData;
    public JSONArray LanguageData;
    public JSONArray CurrencyData;
    public JSONArray RecoveryQuestionData;

    /// <summary>
    /// Stays false until the first state list arrives. While it is false OnCountryChange keeps the
    /// saved state and city ids, so the first country selection (the saved one) can restore them.
    /// </summary>
    public bool StateFlag = false;

    public bool CityFlag = false;

    public int CountryID;

    // for Phone Number Validation
    public InputField PhoneNumber;

    public GameObject Loader;

    int dataLoaded = 0;

    //Game detail references
    public Text Hands_played;
    public Text Hands_Won;
    public Text BiggestPotWon;
    public Text Sit_N_Go_Won;
    public Text Multiple_Won;
    public Text Chips;
    public Text Real_Money;
    public Text Location;

    public GameObject OpenCard;
    public GameObject CloseCard;
    public Image[] Cards;
    
    //SmartFox
    public string ServerIP;
    public int ServerPort;
   
    /// <summary>
    /// Either the shared connection from SmartFoxConnection or a new instance;
    /// CheckConnectionStatus sets it before RegisterListeners or any request uses it, and
    /// RemoveOldConnection sets it to null.
    /// </summary>
    SmartFox smartFox;

    /// <summary>
    /// Scene loaded after the server confirms a logout; SendLogoutRequest overwrites it before
    /// sending, and OnLogOut skips navigation when it is empty.
    /// </summary>
    string NavigateToScene = "LoginScene";
    /// <summary>
    /// Saved location ids from GetUserDetail, all 0 until that reply arrives; CountryFunc,
    /// StateFunc and CityFunc use them to reselect the player's location when their lists come in.
    /// </summary>
    private int PlayerCountryID;
    private int PlayerStateID;
    private int PlayerCityID;
    // The saved details (GetUserDetail), so a list that comes after them still selects the saved
    // choice.
    private JSONNode PlayerDetail;

    /// <summary>
    /// Subscribes to the image picker's Completed event, which later hands ImageCallback the path
    /// of the chosen file.
    /// </summary>
    void Awake()
    {
        instance = this;

        ImgPicker.GetComponent<Unimgpicker>().Completed += ImageCallback; //for image gallery / camera
    }

    /// <summary>
    /// The dropdowns are cleared before any request starts, so each list reply appends to an empty
    /// option list; the loader stays visible until dataLoaded passes MaxDataLoad.
    /// </summary>
    void Start ()
    {
        OpenCard.SetActive(false);
        CloseCard.SetActive(false);

        Loader.SetActive(true);
      
        ClearAllDropDown();
        
        PhoneNumberValidation();
        // To Display star to ReqfieldName
        SetStarRead();

        //Referencing List with their defination
        GenderList = new List<string> { "Male", "Female" };
        CountryList = new List<string>();
        stateList = new List<string>();
        CityList = new List<string>();
        CurrencyList = new List<string>();
        LanguageList = new List<string>();
        RecoveryQuestionList = new List<string>();
             
        //API Call
        StartCoroutine(GetUserDetail()); // For UserDetail GetUserDetail 
        // These six requests run concurrently and finish in any order; GetUserDetail and the *Func
        // methods each try to apply the saved selection, so either order restores it.
        StartCoroutine(forGender());  // For Getting Gender details
        StartCoroutine(forLanguage());
        StartCoroutine(forCurrency());
        StartCoroutine(forRecoveryQuestion());
        StartCoroutine(getStateCityCountryData());

        //SmartFox Connections
        CheckConnectionStatus();
        RegisterListeners();
        GetFooterValue();
    }

    #region SmartFox

    /// <summary>
    /// Reuses the app-wide connection when SmartFoxConnection reports one; otherwise creates a
    /// fresh SmartFox, which OnConnection publishes as the shared connection if a connection
    /// succeeds.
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
                Debug.Log(" smartFox = new SmartFox () ");
                smartFox = new SmartFox();
            }
        }
    }

    /// <summary>
    /// All handlers go onto the same smartFox instance and stay until RemoveAllEventListeners runs
    /// in NavigateToSceneWithDelay or RemoveOldConnection. An exception is only logged, and any
    /// listeners after the failing one stay unregistered.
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
            Debug.Log("Listeners Registered");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// The scene change is delayed half a second through Invoke, which finds
    /// NavigateToSceneWithDelay by its name string, so the two names must stay in step.
    /// </summary>
    void OnLogOut(BaseEvent e)
    {
        Debug.Log("Succesfully logout ");
        if (NavigateToScene != string.Empty)
        {
            Invoke("NavigateToSceneWithDelay", .5f);
        }
    }

    /// <summary>
    /// Handlers are detached from the shared connection before the scene loads, so callbacks bound
    /// to this component stop arriving once it is gone.
    /// </summary>
    public void NavigateToSceneWithDelay()
    {
        smartFox.RemoveAllEventListeners();
        SceneManager.LoadScene(NavigateToScene);
    }

    /// <summary>
    /// Always logs out towards the login scene; the scene change itself waits for OnLogOut after
    /// the server confirms.
    /// </summary>
    public void DisconnectConnection()
    {
        Debug.Log("OnUserCountChange ");
        Debug.Log("Crrent Server : " + smartFox.CurrentIp + " , Current Zone : " + smartFox.CurrentZone + " , room : " + smartFox.LastJoinedRoom);
        SendLogoutRequest( "LoginScene" );
    }

    /// <summary>
    /// An empty CurrentZone means no zone login, so no logout reply would come; the landing screen
    /// then loads at once and toScene is ignored. Otherwise the target is stored first because
    /// OnLogOut reads it when the reply arrives.
    /// </summary>
    public void SendLogoutRequest(string toScene)
    {
        NavigateToScene = toScene;
        Debug.Log("SendLogoutRequest Current Zone : " + smartFox.CurrentZone + " ,  current room : " + smartFox.LastJoinedRoom);
        if (smartFox.CurrentZone == string.Empty)
        {            
            SceneManager.LoadScene("LandingScreen");
        }
        else
        {
            Debug.Log("Send Logout Request");
            smartFox.Send(new LogoutRequest());
        }
    }  

    /// <summary>
    /// On success this instance becomes SmartFoxConnection.Connection, which is how a connection
    /// created in CheckConnectionStatus is shared with later scenes; on failure only the error is
    /// logged.
    /// </summary>
    void OnConnection(BaseEvent e)
    {
        Debug.Log(e.Params["reason"]);
        bool success = (bool)e.Params["success"];
        string error = (string)e.Params["error"];
        if (success)
        {
            Debug.Log("SuccessFully Connected");            
            SmartFoxConnection.Connection = smartFox;
        }
        else
        {
            Debug.Log("Error: " + error);
        }
    }

    void OnLogin(BaseEvent e)
    {
        Debug.Log(e.Params["reason"]);
        Debug.Log("Login SuccessFul with ip " + smartFox.CurrentIp + " Current Zone " + smartFox.CurrentZone);
        
    }

    void OnLoginError(BaseEvent e)
    {
        Debug.Log("Login Error :" + e.Params["reason"]);
    }

    void OnUserEnterRoom(BaseEvent e)
    {
        Debug.Log("OnUserEnterRoom ");
    }

    void OnUserLeaveRoom(BaseEvent e)
    {
        Debug.Log("OnUserLeaveRoom ");
    }

    /// <summary>
    /// Copies the server's current user count into the static UserData.OnlinePlayer.
    /// </summary>
    void OnUserCountChange(BaseEvent e)
    {
        Debug.Log("OnUserCountChange ");
        Debug.Log("Crrent Server : " + smartFox.CurrentIp + " , Current Zone : " + smartFox.CurrentZone + " , room : " + smartFox.LastJoinedRoom);
        Debug.Log(" Crrent Player : " + (int)e.Params["uCount"]);
        UserData.OnlinePlayer = (int)e.Params["uCount"];
    }

    /// <summary>
    /// Drops the dead connection so the next CheckConnectionStatus builds a new SmartFox instead of
    /// reusing this one.
    /// </summary>
    void OnConnectionLost(BaseEvent e)
    {
        Debug.Log("Connection Lost :" + e.Params["reason"]);
        RemoveOldConnection();
    }

    /// <summary>
    /// Footer data is requested again after each room join, because GetFooterValue addresses the
    /// last joined room.
    /// </summary>
    void OnJoinRoom(BaseEvent e)
    {
        Debug.Log("Room Joined SuccessFully");
        Sfs2X.Entities.Room newRoom = (Sfs2X.Entities.Room)e.Params["room"];
        Debug.Log("Joining lobby room : " + newRoom.Name);
        Debug.Log("Crrent Server " + smartFox.CurrentIp + " current zone " + smartFox.CurrentZone + " current room " + smartFox.LastJoinedRoom);
        
        GetFooterValue();
    }

    void OnJoinRoomError(BaseEvent e)
    {
        Debug.Log("Room Joined Error :" + e.Params["error"]);
        Debug.Log("Room Joined Error :" + e.Params["reason"]);
    }

    /// <summary>
    /// Dispatches on the extension command name. Footer copies balances, currency code and level
    /// into UserData only when dbResult is true, then refreshes the landing screen's footer;
    /// RequestNotification hands the parallel request id, user id and name arrays to
    /// FooterController only when notification is true. AcceptOrRejectRequest replies and any other
    /// command are only logged.
    /// </summary>
    void OnExtensionResponse(BaseEvent e)
    {
        ISFSObject ExtResData = ((SFSObject)e.Params["params"]);
        string cmdValue = (string)e.Params["cmd"];

        Debug.Log("Response of " + cmdValue + " " + ExtResData.GetDump());

        switch(cmdValue)
        {
            case "Footer":
                if (ExtResData.GetBool("dbResult"))
                {
                    UserData.real_money = ExtResData.GetDouble("real_money").ToString();
                    UserData.virtual_money = ExtResData.GetDouble("virtual_money").ToString();
                    // The key is read exactly as currncy_code, so it must match the name the
                    // server puts in the reply.
                    UserData.Courrency_Code = ExtResData.GetUtfString("currncy_code");
                    UserData.User_Level = ExtResData.GetUtfString("level");
                    LandingScreen_GetDetails.mLandingScreen_GetDetails.AssignFooter();
                }
                break;

            case "RequestNotification":
                Debug.Log("Response of " + cmdValue + " " + ExtResData.GetDump());
                if (ExtResData.GetBool("notification"))
                {    
                    FooterController.instance.NotificationInfo(ExtResData.GetIntArray("requestIds"), ExtResData.GetIntArray("userIds"), ExtResData.GetUtfStringArray("userNames"));
                }
                break;

            case "AcceptOrRejectRequest":
                Debug.Log("Response of " + cmdValue + " " + ExtResData.GetDump());
                break;
        }

     
    }

    /// <summary>
    /// Clears the handlers and both references, local and shared, so no later scene picks up the
    /// lost connection.
    /// </summary>
    void RemoveOldConnection()
    {
        Debug.Log("RemoveAllEventListeners");
        smartFox.RemoveAllEventListeners();
        smartFox = null;
        SmartFoxConnection.Connection = null;
    }
   
    /// <summary>
    /// int.Parse throws a FormatException when UserData.user_id is not a number, before anything is
    /// sent. The reply is handled by the Footer case in OnExtensionResponse.
    /// </summary>
    public void GetFooterValue()
    {
        ISFSObject data = new SFSObject();
        data.PutUtfString("userName", UserData.user_name);
        data.PutInt("userId", int.Parse(UserData.user_id));

        Debug.Log("request for Footer " + data.GetDump());
        smartFox.Send(new ExtensionRequest("Footer", data, smartFox.LastJoinedRoom));
    }

    /// <summary>
    /// The notification count in the footer is updated before the request goes out, without waiting
    /// for the reply, which is only logged.
    /// </summary>
    public void AcceptOrRejectRequest(int requestid, int requeststatus)
    {
        ISFSObject data = new SFSObject();
        data.PutInt("requestId", requestid);
        data.PutInt("requestStatus", requeststatus);
        Debug.Log("Request for AcceptOrRejectRequest " + data.GetDump());
        FooterController.instance.UpdateNumberText();
        smartFox.Send(new ExtensionRequest("AcceptOrRejectRequest", data, smartFox.LastJoinedRoom));
    }

    #endregion       

    /// <summary>
    /// Each '*' in every label becomes the same star wrapped in a red rich-text colour tag; the
    /// labels need rich text on for the tag to render. A second run would wrap the stars again, so
    /// it runs once, from Start.
    /// </summary>
    void SetStarRead()
    {
        for(int i=0;i<NameOfField.Count;i++)
        {
            string redStar = "<color=#F70000FF>*</color>";
            NameOfField[i].text = NameOfField[i].text.Replace("*", redStar);
        }
    }

    /// <summary>
    /// Empties the options and restores the placeholder caption; the dropdown's value index is not
    /// touched.
    /// </summary>
    void ResetState()
    {
        state.options.Clear();
        state.captionText.text = "Select State";
    }
    void ResetCity()
    {
        City.options.Clear();
        City.captionText.text = "Select City";
    }

    /// <summary>
    /// CountryFunc appends to Country without clearing it, so this clear at Start is what leaves
    /// the country options empty before the country reply.
    /// </summary>
    void ClearAllDropDown()
    {
        Country.options.Clear();

        ResetState();
        ResetCity();

        Gender.options.Clear();
        Currency.options.Clear();
        Language.options.Clear();
        RecoveryQuestion.options.Clear();

    }
   
    /// <summary>
    /// Only the last character is checked after each edit. Digits, Unicode symbols such as '+', and
    /// '-' stay, except '=', which counts as a symbol and is removed; anything else is cut, so
    /// typing "98a" sets the text back to "98". Setting PhoneNumber.text here fires the listener
    /// again with the shorter string, which passes because its last character was already accepted.
    /// </summary>
    void PhoneNumberValidation()
    {
        PhoneNumber.onValueChanged.AddListener(delegate (string data) {


            if (data.Length  == 0)
            {
                return;
            }
            else

            if (char.IsDigit(data[data.Length - 1]) || char.IsSymbol(data[data.Length - 1]) || PhoneNumber.text[data.Length - 1] == '-')
            {
                if (PhoneNumber.text[data.Length - 1] == '=')
                {
                    PhoneNumber.text = PhoneNumber.text.Remove(data.Length - 1, 1);
                }
                else
                {
                    Debug.Log("Enter was digit " + PhoneNumber.text.Length);
                }
            }
            else
            {
                PhoneNumber.text = PhoneNumber.text.Remove(data.Length - 1, 1);
                Debug.Log("Enter was not digit " + PhoneNumber.text.Length);
              
             
            }
        });
    }

    /// <summary>
    /// Posts pkey recovery_question to the master-data endpoint. Status 1 appends each option's id
    /// and option_name to the parallel lists and rebuilds the dropdown; status 0 only logs msg; an
    /// empty reply leaves the dropdown without options.
    /// </summary>
    IEnumerator forRecoveryQuestion()
    {
        WWWForm form = new WWWForm();
        form.AddField("pkey", RecoveryQuestionstring);

        Debug.Log("Sending Request for RecoveryQuestion : " + ServiceURL.BaseURL + ServiceURL.MasterData);
        WWW request = new WWW(ServiceURL.BaseURL + ServiceURL.MasterData, form);
        yield return request;
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);

        Debug.Log("Response of recoveryQuestion " + request.text);
        if (!string.IsNullOrEmpty(request.text))
        {

            var response = JSON.Parse(request.text);
            Debug.Log("Response  of recoveryQuestion  : " + response);
            var status = response["status"].AsInt;
            if (status == 0)
            {
                var msg = response["msg"].Value;
                Debug.Log("Getting error in recoveryQuestion::::  " + msg);
            }
            if (status == 1)
            {

                RecoveryQuestionData = response["master_options"].AsArray;
                foreach (var item in RecoveryQuestionData.Childs)
                {
                    RecoveryQuestion_id.Add(item["id"].AsInt);
                    RecoveryQuestion_string.Add(item["option_name"].Value);
                }
                RecoveryQuestionFunc();
            }
        }
    }

    /// <summary>
    /// Same flow as forRecoveryQuestion, with the currency pkey, filling currency_id and
    /// currency_string before CurrencyFunc rebuilds the dropdown.
    /// </summary>
    IEnumerator forCurrency()
    {
        WWWForm form = new WWWForm();
        form.AddField("pkey", CurrencyString);

        Debug.Log("CurrencyString " + CurrencyString);

        Debug.Log("Sending  Request for Currency  : " + ServiceURL.BaseURL + ServiceURL.MasterData);

        WWW request = new WWW(ServiceURL.BaseURL + ServiceURL.MasterData, form);
        yield return request;
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);
        Debug.Log("Response of Currency " + request.text);

        if (!string.IsNullOrEmpty(request.text))
        {
            var response = JSON.Parse(request.text);
            var status = response["status"].AsInt;
            if (status == 0)
            {
                var msg = response["msg"].Value;
                Debug.Log("Getting error in Currency::::  " + msg);
            }
            if (status == 1)
            {
                CurrencyData = response["master_options"].AsArray;
                foreach (var item in CurrencyData.Childs)
                {
                    currency_id.Add(item["id"].AsInt);
                    currency_string.Add(item["option_name"].Value);
                }
                CurrencyFunc();
            }
        }
    }

    /// <summary>
    /// Same flow as forRecoveryQuestion, with the language pkey, filling language_id and
    /// language_string before LanguageFunc rebuilds the dropdown.
    /// </summary>
    IEnumerator forLanguage()
    {
        WWWForm form = new WWWForm();
        form.AddField("pkey", LanguageString);

        Debug.Log("Sending Request for Language : " + ServiceURL.BaseURL + ServiceURL.MasterData);

        WWW request = new WWW(ServiceURL.BaseURL + ServiceURL.MasterData, form);
        yield return request;
        Debug.Log("Response of Language " + request.text);
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);
        var response = JSON.Parse(request.text);

        if (!string.IsNullOrEmpty(request.text))
        {

            var status = response["status"].AsInt;
            if (status == 0)
            {

                var msg = response["msg"].Value;
                Debug.Log("Getting error in language::::  " + msg);

            }

            if (status == 1)
            {

                LanguageData = response["master_options"].AsArray;

                foreach (var item in LanguageData.Childs)
                {
                    language_id.Add(item["id"].AsInt);
                    language_string.Add(item["option_name"].Value);
                }
                LanguageFunc();
            }

        }
    }
    /// <summary>
    /// Same flow as forRecoveryQuestion, with the gender pkey, filling Gender_id and Gender_string
    /// before GenderFunc rebuilds the dropdown.
    /// </summary>
    IEnumerator forGender()
    {

        WWWForm form = new WWWForm();
        form.AddField("pkey", GenderString);

        Debug.Log("Sending  Request for Gender : " + ServiceURL.BaseURL + ServiceURL.MasterData);
        WWW request = new WWW(ServiceURL.BaseURL + ServiceURL.MasterData, form);
        yield return request;

        Debug.Log("response for gender" + request.text);
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);
        if (!string.IsNullOrEmpty(request.text))
        {
            var response = JSON.Parse(request.text);

            var status = response["status"].AsInt;
            if (status == 0)
            {
                var msg = response["msg"].Value;
                Debug.Log("Getting Error with Gender.." + msg);
            }
            if (status == 1)
            {
                GenderData = response["master_options"].AsArray;

                foreach (var item in GenderData.Childs)
                {
                    Gender_id.Add(item["id"].AsInt);
                    Gender_string.Add(item["option_name"].Value);
                }
                foreach (var gender in Gender_string)
                {
                    Debug.Log("Values : " + gender);
                }
                GenderFunc();
            }

        }
    }

    /// <summary>
    /// Blanks the eight text fields only; dropdowns and game stats keep what they show.
    /// </summary>
    public void DisplayProfileDetail()
    {
        FirstName.GetComponent<InputField>().text = string.Empty;
        lastName.GetComponent<InputField>().text = string.Empty;
        userName.GetComponent<InputField>().text = string.Empty;
        Address.GetComponent<InputField>().text = string.Empty;
        ZipCode.GetComponent<InputField>().text = string.Empty;
        Email.GetComponent<InputField>().text = string.Empty;
        MobileNo.GetComponent<InputField>().text = string.Empty;
        RecoveryAnswer.GetComponent<InputField>().text = string.Empty;

        Debug.Log("Check" + FirstName.GetComponent<InputField>().text);

    }

    /// <summary>
    /// Posts user_id to ServiceURL.PlayerDetails, used as a full address rather than a path added
    /// to BaseURL. Status 1 fills the text fields, keeps udata in PlayerDetail for list replies
    /// that come later, restores location and the four simple dropdowns, and fills the game-stat
    /// texts.
    /// </summary>
    IEnumerator GetUserDetail()
    {
        Debug.Log("User ID : " + UserData.user_id);
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserData.user_id);

        WWW request = new WWW(ServiceURL.PlayerDetails, form);
        Debug.Log("Sending Request for GetUserDetail : " + ServiceURL.PlayerDetails);
        yield return request;
        Debug.Log("Response of GetUserDetail : " + request.text);
        var response = JSON.Parse(request.text);
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);
        if (!string.IsNullOrEmpty(request.text))
        {

            var status = response["status"].AsInt;
            if (status == 0)
            {
                Debug.Log("Getting error");
            }
            else if (status == 1)
            {

                var data = response["udata"];
                PlayerDetail = data;
                Debug.Log("getting response" + data);
                userName.text = data["user_name"].Value;
                FirstName.text = data["first_name"].Value;
                lastName.text = data["last_name"].Value;
                Address.text = data["user_address"].Value;
                ZipCode.text = data["pin_code"].Value;
                Email.text = data["email_id"].Value;
                MobileNo.text = data["contact_no"].Value;
                RecoveryAnswer.text = data["recovery_answer"].Value;
                Debug.Log("Going In For GetCountry for User");

                // Country is applied before state and city because the state request reads the
                // selected country. The saved state and city are set first: selecting the country
                // requests its states with them.
                PlayerCountryID = data["country_details_id"].AsInt;
                PlayerStateID = data["state_details_id"].AsInt;
                PlayerCityID=data["city_details_id"].AsInt;
                SetCountryValue(PlayerCountryID);

                // With state.value at 0 this only clears the city list; if a state is already
                // selected it requests that state's cities and passes PlayerCityID for CityFunc to
                // reselect.
                OnStateChange();

                // IndexOf gives -1 for an id that is not in the list, so the + 1 lands on 0, the
                // placeholder. If a list's reply has not arrived yet, its *Func sets the dropdown
                // when it comes.
                Gender.value= Gender_id.IndexOf(data["sex_id"].AsInt) + 1;
                Language.value = language_id.IndexOf(data["language_id"].AsInt) + 1;
                RecoveryQuestion.value = RecoveryQuestion_id.IndexOf(data["recovery_question_id"].AsInt)+1;
                Currency.value = currency_id.IndexOf(data["currency_id"].AsInt )+ 1;

                //Game info setings
                Hands_played.text = data["total_game_play"].Value;
                Hands_Won.text = data["total_game_win"].Value;
                BiggestPotWon.text = data["biggest_winner_amount"].Value;
                Sit_N_Go_Won.text = data["sit_go_won"].Value;
                Multiple_Won.text = data["multi_table_won"].Value;
                Chips.text = data["game_money"].Value;
                Real_Money.text = data["real_money"].Value;
                Location.text = data["country_name"].Value;

                // Total wins arrive as text, so the test is against "0". With no wins, or no best
                // hand, both card panels stay hidden.
                if(data["total_game_win"].Value != "0" && !string.IsNullOrEmpty(data["best_winning_card"].Value))
                {
                    AssignCard(data["best_winning_card"].Value);
                }
                else
                {
                    OpenCard.SetActive(false);
                    CloseCard.SetActive(false);
                }
                
            }
        }
    }

    /// <summary>
    /// Shows both card panels, then turns the best-hand text into sprites: ".png" is stripped, the
    /// rest is split on commas, and entry i, parsed as an int and lowered by one, picks the sprite
    /// for Cards[i]. For example "12.png,3.png" becomes "12,3" and sprite indices 11 and 2. The
    /// text needs at least as many entries as Cards has images.
    /// </summary>
    void AssignCard(string cardList)
    {
        OpenCard.SetActive(true);
        CloseCard.SetActive(true);
        string[] newCardList = new string[5];

        if (!string.IsNullOrEmpty(cardList))
        {
            string str = cardList.Replace(".png", string.Empty);
            Debug.Log("str : " + str);
            newCardList = str.Split(',');
        }

        for (int i = 0; i< Cards.Length; i++)
        {
            Cards[i].sprite = CardManagerScript.instance.getCardSprite(int.Parse(newCardList[i]) - 1);
        }

    }

    /// <summary>
    /// A changed selection runs OnCountryChange through the dropdown's listener.
    /// </summary>
    void SetCountryValue(int playerCountryID)
    {
        try
        
        {
         
                // An id missing from Country_id gives IndexOf -1, so the value becomes 0, the
                // placeholder, and OnCountryChange makes no state request for it.
                Country.value = Country_id.IndexOf(playerCountryID) + 1;
      

        }
       catch (System.Exception e)
        {
            Debug.Log("Exception in SetCountryValue " + e.Message);
        }
    }  

    /// <summary>
    /// Selecting the state also loads its cities through OnStateChange (the dropdown's listener).
    /// </summary>
    void SetStateValue(int playerStateID)
    {
          // A missing id lands on 0, the placeholder, so the city list stays empty until the
          // player picks a state.
          state.value = State_id.IndexOf(playerStateID) + 1;
    }

    void SetCityValue(int playerCityID)
    {
           // A missing id selects the placeholder at 0, the same as no saved city.
           City.value = City_id.IndexOf(playerCityID) + 1;
    }

    /// <summary>
    /// Asks the location endpoint for the top level, location_id 0 with type country. Status 1
    /// appends country_id and country_name pairs and calls CountryFunc, which also applies the
    /// saved country if GetUserDetail has already set PlayerCountryID.
    /// </summary>
    IEnumerator getStateCityCountryData()
    {
        WWWForm form = new WWWForm();
        form.AddField("location_id", 0);
        form.AddField("location_type", CountryLocationType);

        Debug.Log("Sending Request for CountryStateCityURL : " + ServiceURL.BaseURL + CountryStateCityURL);
        WWW request = new WWW(ServiceURL.BaseURL + CountryStateCityURL, form);
        yield return request;
        dataLoaded++;
        if (dataLoaded > MaxDataLoad)
        {
            Loader.SetActive(false);
        }
        Debug.Log("dataLoaded : " + dataLoaded);
        Debug.Log("Response of getting Country Data : " + request.text);

        if (!string.IsNullOrEmpty(request.text))
        {
            var response = JSON.Parse(request.text);
            var status = response["status"].AsInt;
            if (status == 0)

            {
                var msg = response["msg"].Value;
                Debug.Log("Getting Error regarding countryListGet :  " + msg);
            }
            else if (status == 1)
            {
                CountryData = response["location"].AsArray;
                foreach (var item in CountryData.Childs)
                {
                    Country_id.Add(item["country_id"].AsInt);
                    Country_string.Add(item["country_name"].Value);
                }

                CountryFunc();

            }
        }
    }

    /// <summary>
    /// Value 0 is the placeholder, so no state request is made until a real country is chosen.
    /// State and city are cleared first so that an old state never sits under a new country; the
    /// saved ones (GetUserDetail) are kept until the first state list has come.
    /// </summary>
    public void OnCountryChange()
    {
        ResetState();
        ResetCity();
        // Zeroing the ids after the first state list makes StateFunc and CityFunc find no match
        // for them (unless 0 is itself a listed id), so a newly chosen country opens on the state
        // and city placeholders.
        if (StateFlag) { PlayerStateID = 0; PlayerCityID = 0; }
        if (Country.value!=0)
        {
            PlayerCountryID = Country.value - 1;
        }

        if (Country.value != 0)
        {
            Debug.Log("Call For State ");
            // The current PlayerStateID goes along so StateFunc can select it once the state list
            // arrives.
            StartCoroutine(GetStateInfo(PlayerStateID)); // For State
        }
    }

    /// <summary>
    /// Logs, then posts every field. For each dropdown a value v above 0 sends the id at list index
    /// v - 1, so Gender value 2 sends Gender_id[1]; value 0 sends an empty string, except city and
    /// language, which send a fixed value. The recovery answer is masked in the log but sent as
    /// typed. A null parse ends the coroutine; status 1 shows the server's msg as a toast, status 0
    /// only logs it.
    /// </summary>
    IEnumerator ProfileUpdate()
    {
        WWWForm form = new WWWForm();
        Debug.Log("user_id : " + UserData.user_id);
        Debug.Log("first_name: " + FirstName.text);
        Debug.Log("last_name : " + lastName.text);
        Debug.Log("user_name : " + userName.text);
        Debug.Log("email_id : " + Email.text);
        Debug.Log("user_address : " + Address.text);
        if (Country.value != 0)
        {
            Debug.Log("country_id : " + Country_id[Country.value - 1]);
        }
        else
        {
            Debug.Log("country_id : ");
        }
        if (City.value != 0)
        {
            Debug.Log("city_id : " + City_id[City.value - 1]);
        }
        else
        {
            Debug.Log("city_id : ");
        }
        if (state.value != 0)
        {
            Debug.Log("state_id : " + State_id[state.value - 1]);

        }
        else
        {
            Debug.Log("state_id : ");
        }
        if (Gender.value != 0)
        {
            Debug.Log("sex : " + Gender_id[Gender.value - 1]);
        }
        else
        {
            Debug.Log("sex : ");
        }
        if (Language.value != 0)
        {

            Debug.Log("language_id : " + language_id[Language.value - 1]);
        }
        else
        {
            Debug.Log("language_id : ");
        }

        if (RecoveryQuestion.value != 0)
        {
            Debug.Log("recovery_question_id : " + RecoveryQuestion_id[RecoveryQuestion.value - 1]);

        }
        else
        {
            Debug.Log("recovery_question_id : ");
        }
        if (Currency.value != 0)
        {
            Debug.Log("currency_id : " + currency_id[Currency.value - 1]);
        }
        else
        {
            Debug.Log("currency_id : ");
        }

        Debug.Log("pin_code : " + ZipCode.text);
        Debug.Log("contact_no : " + MobileNo.text);
        Debug.Log("recovery_answer : ****");
   

        Debug.Log("Sending Request for ProfileUpdate : " + ServiceURL.BaseURL + UpdateProfileURL);

        //required
        form.AddField("user_id", UserData.user_id);
        form.AddField("first_name", FirstName.text);
        form.AddField("last_name", lastName.text);
        form.AddField("user_name", userName.text);
        form.AddField("email_id", Email.text);
        form.AddField("user_address", Address.text);
        if (Country.value != 0)
        {
            form.AddField("country_id", Country_id[Country.value - 1]);
        }
        else
        {
            form.AddField("country_id", string.Empty);
        }
        if (City.value != 0)
        {
            form.AddField("city_id", City_id[City.value - 1]);
        }
        else
        {
            form.AddField("city_id", "4");
        }
        if (state.value != 0)
        {
            form.AddField("state_id", State_id[state.value - 1]);

        }
        else
        {
            form.AddField("state_id", string.Empty);
        }
        if (Gender.value != 0)
        {
            form.AddField("sex", Gender_id[Gender.value - 1]);
        }
        else
        {
            form.AddField("sex", string.Empty);
        }
        if (Language.value != 0)
        {

            form.AddField("language_id", language_id[Language.value - 1]);
        }
        else
        {
            form.AddField("language_id", "14");
        }

        if (RecoveryQuestion.value != 0)
        {
            form.AddField("recovery_question_id", RecoveryQuestion_id[RecoveryQuestion.value - 1]);

        }
        else
        {
            form.AddField("recovery_question_id", string.Empty);
        }
        if (Currency.value != 0)
        {
            form.AddField("currency_id", currency_id[Currency.value - 1]);
        }
        else
        {
            form.AddField("currency_id", string.Empty);
        }

        form.AddField("pin_code", ZipCode.text);
        form.AddField("contact_no", MobileNo.text);
        form.AddField("recovery_answer", RecoveryAnswer.text);

        WWW request = new WWW(ServiceURL.BaseURL + UpdateProfileURL, form);

        yield return request;
        var response = JSON.Parse(request.text);
        Debug.Log("response of save : " + request.text);
        if (response == null) yield break;

        var status = response["status"].AsInt;
        if (status == 0)
        {
            var msg = response["msg"].Value;
            Debug.Log("Check this error .. " + msg);
        }
        else if (status == 1)
        {

            var msg = response["msg"].Value;
            MessageManager.instance.ShowToastMessage(msg);
            Debug.Log(" Check for response : " + msg);
        }

        // Only delays the end of the coroutine; no code runs after this wait.
        yield return new WaitForSeconds(4);
    }

    /// <summary>
    /// The city dropdown is cleared first so cities of the previous state never stay listed; with
    /// the placeholder selected no request is made.
    /// </summary>
    public void OnStateChange()
    {

        ResetCity();
        if (state.value != 0 )
        {
            PlayerStateID = state.value - 1;
        }
        
        if (state.value != 0)
        {
            Debug.Log("CallForCity");
            // PlayerCityID goes along so CityFunc can reselect the saved city once the list
            // arrives.
            StartCoroutine(GetCityInfo(PlayerCityID)); // For city
        }
    }

    public void OnChangeCity()
    {
        // With the placeholder selected, value 0 stores -1.
        PlayerCityID = City.value - 1;
	}

    /// <summary>
    /// Clears the city lists before the request. It reads state.value - 1, so a real state must be
    /// selected, which OnStateChange checks before starting it. Status 1 sets CityFlag, appends
    /// city_id and city_name pairs and rebuilds the dropdown, selecting city_details_id if listed.
    /// </summary>
    IEnumerator GetCityInfo(int city_details_id)
    {
        City_id.Clear();
        City_string.Clear();

        WWWForm form = new WWWForm();
        form.AddField("location_id", State_id[state.value - 1]);
        form.AddField("location_type", "city");
        Debug.Log("location_id : " + State_id[state.value - 1]);
        Debug.Log("location_type : city");

        Debug.Log("Sending Request for city : " + ServiceURL.BaseURL + CountryStateCityURL);
        WWW request = new WWW(ServiceURL.BaseURL + CountryStateCityURL, form);
        yield return request;

        Debug.Log("Checking for response" + request.text);
        var response = JSON.Parse(request.text);
        if (response == null) yield break;

        var status = response["status"].AsInt;
        if (status == 0)
        {
            var msg = response["msg"].Value;
            Debug.Log("Check for error msg" + msg);

        }
        else if (status == 1)
        {
            CityFlag = true;
            CityData = response["location"].AsArray;
            foreach (var item in CityData.Childs)
            {
                City_id.Add(item["city_id"].AsInt);
                City_string.Add(item["city_name"].Value);
            }
            CityFunc(city_details_id);
        }
    }
    /// <summary>
    /// Clears the state lists, then asks for the states of the selected country through
    /// Country.value - 1, which OnCountryChange guarantees is a real country. Status 1 sets
    /// StateFlag, which changes how later country changes treat the saved ids, appends state_id and
    /// state_name pairs and rebuilds the dropdown.
    /// </summary>
    IEnumerator GetStateInfo(int playerStateID)
    {
		State_id.Clear();
        State_string.Clear();

        WWWForm form = new WWWForm();
        Debug.Log("location_id :" + Country_id[Country.value - 1]);
        Debug.Log("location_type :  state");
        form.AddField("location_id", Country_id[Country.value - 1]);
        form.AddField("location_type", "state");

        Debug.Log("SendingForCity" + ServiceURL.BaseURL + CountryStateCityURL);
        WWW request = new WWW(ServiceURL.BaseURL + CountryStateCityURL, form);
        yield return request;

        Debug.Log("Checking for response.." + request.text);
        var response = JSON.Parse(request.text);
        if (response == null) yield break;
       
        var status = response["status"].AsInt;
        if (status == 0)
        {

            var msg = response["msg"].Value;
            Debug.Log("Check for error" + msg);

        }
        else if (status == 1)
        {
            StateFlag = true;
            Debug.Log("Setting StateFlag true");
            StateData = response["location"].AsArray;
            foreach (var item in StateData.Childs)
            {
                Debug.Log("state_id" + item["state_id"].AsInt);
                Debug.Log("state_name" + item["state_name"].Value);
                State_id.Add(item["state_id"].AsInt);
                State_string.Add(item["state_name"].Value);
            }
            StateFunc(playerStateID);

        }
    }

    /// <summary>
    /// Logs the selected option text of every dropdown, reading options[value], so each dropdown
    /// must already hold at least value + 1 options.
    /// </summary>
    public void OnInputFieldsValueChange()
    {
        Debug.Log("First Name : " + FirstName.text);
        Debug.Log("Last name : " + lastName.text);
        Debug.Log("User Name : " + userName.text);
        Debug.Log("Address : " + Address.text);
        Debug.Log("Zip Code : " + ZipCode.text);
        Debug.Log("Email : "+Email.text);
        Debug.Log("Mobile No : " + MobileNo.text);
        Debug.Log("Recovery Answer : ****");
        Debug.Log ("Gender : " +Gender.options[Gender.value].text);
        Debug.Log("country Name : "+Country.options[Country.value].text);
        Debug.Log("State : "+state.options[state.value].text);
        Debug.Log("City : "+City.options[City.value].text);
        Debug.Log("Currency : "+Currency.options[Currency.value].text);
        Debug.Log("Language : "+Language.options[Language.value].text);
        Debug.Log("Recovery Question : "+RecoveryQuestion.options[RecoveryQuestion.value].text);
    }

    /// <summary>
    /// The update is sent only when the mobile number is empty or exactly ten characters; any other
    /// length just logs, with nothing shown to the player.
    /// </summary>
    public void SaveButtonClick()
    {

        if (MobileNo.text.Length == 10 || MobileNo.text == string.Empty)
        {
            StartCoroutine(ProfileUpdate());            // Calling API for OnclickEditEvent
            Debug.Log("Working as Expected");
        }
        else
        {
            Debug.Log("Please EnterCorrect mobile number");
        }

    }

    /// <summary>
    /// Fills the test name fields with the same fixed strings that the *ValueChange methods below
    /// compare against.
    /// </summary>
    public void InitializeProfile()
    {
        Debug.Log("initializing The Data");
        LanguageName = "hindi";
        GenderName = "Male";
        CountryName = "India";
        stateName = "xyz";
        cityName = "abc";
        CurrencyName = "Dinar";
        recoveryName = "Whats_your_favorite_color";
        return;
    }
    public void DisplayData()
    {
        Debug.Log("Displaying The Data");
        return;
    }


    //Dropdowns' functions . which will set defaut values
    public void RecoveryQuestionFunc()
    {
        // Rebuilt from scratch: placeholder at option 0, then names in list order, so option i + 1
        // is RecoveryQuestion_id[i]. If the saved detail has arrived its id is selected here;
        // otherwise GetUserDetail selects it when it comes.
        RecoveryQuestion.options.Clear();
        RecoveryQuestion.captionText.text = "Select Recovery Question";
        RecoveryQuestion.options.Add(new Dropdown.OptionData("Select Recovery Question "));
        foreach (var item in RecoveryQuestion_string)
        {
            RecoveryQuestion.options.Add(new Dropdown.OptionData(item));
        }
        if (PlayerDetail != null) RecoveryQuestion.value = RecoveryQuestion_id.IndexOf(PlayerDetail["recovery_question_id"].AsInt) + 1;
    }
    public void LanguageFunc()
    {
        // Same rebuild as RecoveryQuestionFunc: placeholder first, so option i + 1 is
        // language_id[i], then the saved language if PlayerDetail is set.
        Language.options.Clear();
        Language.captionText.text = "Select Language";
        Language.options.Add(new Dropdown.OptionData("Select Language"));
        foreach (var item in language_string)
        {
            Language.options.Add(new Dropdown.OptionData(item));
        }
        if (PlayerDetail != null) Language.value = language_id.IndexOf(PlayerDetail["language_id"].AsInt) + 1;
    }
    public void CurrencyFunc()
    {
        // Same rebuild as RecoveryQuestionFunc; the loop just below only logs the names before
        // they are added.
        Currency.options.Clear();
        Currency.captionText.text = "Select Currency";
        Currency.options.Add(new Dropdown.OptionData("Select_Currency"));
        for (int i = 0; i < currency_string.Count; i++)
        {
            Debug.Log("currency_string " + currency_string[i]);
        }

        foreach (var item in currency_string)
        {
            Currency.options.Add(new Dropdown.OptionData(item));
        }
        if (PlayerDetail != null) Currency.value = currency_id.IndexOf(PlayerDetail["currency_id"].AsInt) + 1;
    }
    public void CityFunc(int city_details_id)
    {

		// ResetCity empties the options, so the placeholder is added back by hand before the
		// names, keeping option i + 1 matched to City_id[i].
		ResetCity();
        City.options.Add(new Dropdown.OptionData("Select City"));
        foreach (var item in City_string)
        {
            City.options.Add(new Dropdown.OptionData(item));
        }
        SetCityValue(city_details_id);
    }
    public void StateFunc(int playerStateId)
    {

		// ResetState empties the options, so the placeholder goes back first, keeping option i + 1
		// matched to State_id[i].
		ResetState();
        state.options.Add(new Dropdown.OptionData("Select State"));
        foreach (var item in State_string)
        {
            state.options.Add(new Dropdown.OptionData(item));
        }
        SetStateValue(playerStateId);
    }
    public void CountryFunc()
    {
		// Country options are not cleared here; ClearAllDropDown emptied them at Start, and this
		// runs once, after the single country reply.
		ResetCity();
        Country.options.Add(new Dropdown.OptionData("Select Country"));
        foreach (var item in Country_string)
        {
            Country.options.Add(new Dropdown.OptionData(item));
        }
        // Before GetUserDetail has answered, PlayerCountryID still holds its default 0; the saved
        // country is then selected when the detail reply arrives.
        SetCountryValue(PlayerCountryID);
    }

    //These functions will set user's saved value in dropdown

    public void RecoveryquestionChange(string name)
    {
        // Selects option 1 only for the one fixed name set by InitializeProfile; any other name
        // leaves the dropdown as it is.
        if (name == "Whats_your_favorite_color")
        {
            Debug.Log("RecoveryQuestion");
            RecoveryQuestion.value = 1;
        }
    }

    public void cityValueChange(string name)
    {
        // The log reads City.options[City.value], so City must already have options when this name
        // matches.
        if (name == "abc")
        {
            Debug.Log("City Name :" + City.options[City.value].text);
            City.value = 1;
        }
    }
  
    public void currencyValueChange(string name)
    {
        // Same fixed-name check as RecoveryquestionChange, moving Currency to its first real
        // option.
        if (name == "Dinar")
        {
            Debug.Log("Currency");
            Currency.value = 1;
        }
    }

    public void statevalueChange(string name)
    {
        if (name == "xyz")
        {
            Debug.Log("state");
            state.value = 1;
        }
    }

    public void CountryValueChange(string name)
    {
        if (name == "India")
        {
            Debug.Log("Country");
            Country.value = 1;
        }
    }
   
    public void LanguageValueChenged(string name)
    {
        if (name == "hindi")
        {
            Debug.Log("Language");
            Language.value = 1;
        }
    }

    public void ChangeGenderValue(string name)
    {
        if (name == "Male")
        {
            Debug.Log("Gender");
            Gender.value = 1;
        }
    } 

    /// <summary>
    /// Same rebuild as RecoveryQuestionFunc: placeholder at 0, names from Gender_string, then the
    /// saved sex_id if PlayerDetail has arrived.
    /// </summary>
    public void GenderFunc()
    {
        Gender.options.Clear();
        Gender.captionText.text = "Select Gender";
        Gender.options.Add(new Dropdown.OptionData("Select Gender"));
        foreach (var item in Gender_string)
        {
            Gender.options.Add(new Dropdown.OptionData(item));
        }
        if (PlayerDetail != null) Gender.value = Gender_id.IndexOf(PlayerDetail["sex_id"].AsInt) + 1;

    }
    public void OnValueCVhangeFirstName()
    {
        Debug.Log("Check in OnValueCVhangeFirstName" + FirstName.GetComponent<InputField>().text);

    }

    public void OnEndEditFirstName()
    {
        Debug.Log("Check in OnEndEditFirstName" + FirstName.GetComponent<InputField>().text);
    }

    /// <summary>
    /// Opens the picker; the chosen path comes back through the Completed event that Awake wired to
    /// ImageCallback.
    /// </summary>
    public void OnClickUploadProfilePic()
    {
        ImgPicker.GetComponent<Unimgpicker>().Show("Profile Pic", "UploadPic", 8500);
    }

    void ImageCallback(string path)
    {
        Debug.Log("in ImageCallback");
        StartCoroutine(UploadImageCoroutine(path));
    }

    IEnumerator UploadImageCoroutine(string filepath)
    {

        WWW www = new WWW("file:///" + filepath);
        Debug.Log("filepath : " + filepath);
        Loader.SetActive(true);
        yield return www;
        Debug.Log("File read complete");
        Loader.SetActive(false);

        if (www.error == null)
        {
            Debug.Log("geting not error in terms of rofile pic ");
            Texture2D texture = www.texture;
            profilePic_profileEdit.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

        }
        else
        {

            Debug.Log("geting error in terms of rofile pic ");
        }

    }
    void OnGUI()
    {
    }
}
