/*
 * Drives the poker table screen on the client. It picks a five- or nine-seat layout, copies that
 * layout into the Current arrays that the seat loops read, and rotates the seats so the local
 * player's seat moves to reference position 0. Server-driven callers then push seat data, blinds,
 * bets, folds, cards, winners and refunds into it. Each update goes to the SeatInfo components
 * found by comparing PlayerName with the local or given player name. Pot and commission values
 * live in properties whose setters also refresh their labels, and the seat methods expect the
 * Current arrays to have been filled by OnEnterToTheGameAssignTotalSeat or
 * AssignNumberOfSeatsToTable.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Acts as a scene singleton through instance, which OnEnable sets. Several methods call back
/// through instance rather than this; that is the same object when this is the last TableManager
/// enabled.
/// </summary>
public class TableManager : MonoBehaviour
{
    public static TableManager instance;

    /// <summary>
    /// Compared against GameTableType in DisplayCommisionPot; a table of this type never shows the
    /// commission pot or arms its split animation.
    /// </summary>
    public const string TOURNAMENT = "tournament";
    public const string TEXASHOLEM = "Normal";
    public static string NO_LIMIT = "Texas Holdem-no limit";
    public static string FIX_LIMIT = "Texas Holdem-fix limit";
    public static string POT_LIMIT = "Texas Holdem-pot limit";

    public Animator tableStatsAnimator;
    public Text tableStatsText;

    public GameObject BuyInPopUp;
    public GameObject SetOfNineSeat_Obj;
    public GameObject SetOfFiveSeat_Obj;
    public GameObject SettingPopup;

    /// <summary>
    /// Seat objects, reference positions and seat pots come in parallel per-layout arrays: index i
    /// of each belongs to the same seat. Each must hold at least as many entries as that layout's
    /// seat count, five or nine.
    /// </summary>
    public GameObject[] SeatListOfNine;
    public GameObject[] RefSeatPosOfNine;
    public GameObject[] SeatPotOfNine;
    public GameObject[] SeatListOfFive;
    public GameObject[] RefSeatPosOFive;
    public GameObject[] SeatPotOfFive;
    /// <summary>
    /// Working copies of the active layout, allocated at NumberOfTableSeat entries by
    /// AssignNumberOfSeatsToTable. Seat rotation changes which reference position and pot each
    /// CurrentSeatList entry points at, not the arrays themselves.
    /// </summary>
    public GameObject[] CurrentSeatList;
    public GameObject[] CurrentRefPosOfSeatList;
    public GameObject[] CurrentSeatPot;
    /// <summary>
    /// Board card slots in deal order; AssignComunityCards and the highlight methods index them
    /// with the same positions as the community card number arrays.
    /// </summary>
    public GameObject[] CommunityCard;

    public string SELCT_YOUR_SEAT = "Please select your seat";

    /// <summary>
    /// One-based seat number of the local player: seat 1 maps to array index 0. It feeds the seat
    /// rotation, the seat cancellation request and RemoveSeatReservationInfo.
    /// </summary>
    public int MySeatNumber = default(int);
    /// <summary>
    /// Mirror of the local player's seat credit, refreshed by the seat assignment and balance
    /// methods whenever the local player's seat is found.
    /// </summary>
    public double MyBalance = default(double);

    /// <summary>
    /// Only 5 and 9 select a layout; OnEnterToTheGameAssignTotalSeat forces any other value to 9.
    /// </summary>
    public int NumberOfTableSeat = default(int); //Total Default seat of table

    /// <summary>
    /// Replaced wholesale by AssignTournamentSeatInfo with the latest list of seated tournament
    /// names.
    /// </summary>
    public string[] ExistingTournamentPlayer; //For tournament players that already sitting

    public string GameTableType = default(string);

    /// <summary>
    /// Gate for OnSeatMe; OnClickWatchGame clears it, and after that seat taps do nothing.
    /// </summary>
    public bool PlayerCanSelectSeat = true;

    public Text PotAmountText;
    public Text PotCommisionAmountText;
    public Text PotDetectedText;
    public Text PotRemainAfterDetectText;
    public Text tableNameText;
    public Text Stakes_Text;
    public GameObject RefBackCard;
    public GameObject CenterPotCoin;
    public GameObject WinningCoin;
    public GameObject DetectedMoney;
    public GameObject RemainingMoney;
    public GameObject Pot;
    public GameObject CommisionPot;
    public GameObject WinningCombinationMessage;
    public Text WinningCombiText;
    public GameObject MessagePopUp;
    public Text MessagePopUpText;
    public Sprite[] WinningSprite;

    /// <summary>
    /// Backing fields for the pot properties below. Writing through the properties instead keeps
    /// the on-screen labels in step with the stored values.
    /// </summary>
    private double potAmount = default(double);
    private double potComissionAmt = default(double);
    private double detectedComissionAmt = default(double);
    private double remaingAmtAfterDetection = default(double);
    private string gameType = default(string);

    public Toggle SoundBtn;
    public Toggle VibrationBtn;
    public Toggle ScreenShotBtn;
    public Toggle BlockChatBtn;

    /// <summary>
    /// Set by DisplayCommisionPot on non-tournament tables and consumed by the next DisplayPot
    /// call, which plays the commission split once and clears it.
    /// </summary>
    private bool showCoinAnim = default(bool);
    /// <summary>
    /// True only during the 0.2 second wait inside ShowWinningCombinationMessage;
    /// HideWinningCombinationMessage keeps retrying while it is set.
    /// </summary>
    private bool showingWinningCard = default(bool);

    /// <summary>
    /// The setter formats with F0, so the label shows a whole number: 12.6 is displayed as 13 while
    /// the stored value stays 12.6.
    /// </summary>
    public double DetectedAmt
    {
        set
        {
            this.detectedComissionAmt = value;
            PotDetectedText.text = this.detectedComissionAmt.ToString("F0");
        }

        get
        {
            return this.detectedComissionAmt;
        }
    }
    /// <summary>
    /// Like DetectedAmt, writing this also rewrites its label with no decimals.
    /// </summary>
    public double RemainingAfterDetectionAmt
    {
        set
        {
            this.remaingAmtAfterDetection = value;
            PotRemainAfterDetectText.text = this.remaingAmtAfterDetection.ToString("F0");
        }
        get
        {
            return this.remaingAmtAfterDetection;
        }

    }
    /// <summary>
    /// Setting the pot also rewrites PotAmountText. ResetPotAmountAndPotComissionAmt and
    /// AssignPotAmount both go through this setter, so the label follows them.
    /// </summary>
    public double PotAmount
    {
        get { return this.potAmount; }
        set
        {
            this.potAmount = value;
            PotAmountText.text = this.potAmount.ToString("F0");
        }
    }
    public double PotComissionAmount
    {
        get { return this.potComissionAmt; }
        set
        {
            this.potComissionAmt = value;
            PotCommisionAmountText.text = this.potComissionAmt.ToString("F0");
        }
    }
    /// <summary>
    /// Plain stored value; unlike the pot properties, its setter touches no UI.
    /// </summary>
    public string GameType
    {
        get
        {
            return this.gameType;
        }

        set
        {
            this.gameType = value;
        }
    }

    /// <summary>
    /// Runs each time the table object is enabled, so instance points at the most recently enabled
    /// TableManager. All of the setup shares one try block: if setting the orientation or scale
    /// throws, the settings toggles are not initialised and only the message is logged.
    /// </summary>
    private void OnEnable()
    {
        try
        {
            instance = this;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            // Screens wider than 1.7 times their height shrink the table: 2340x1080 gives 2.17 and
            // a scale of 0.8, 1920x1080 gives 1.78 and 0.9, while 1.6 leaves the scale as it is.
            float aspectRatio = (float)Screen.width / (float)Screen.height;

            if (aspectRatio >= 2f)
            {
                this.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if (aspectRatio > 1.7f)
            {
                this.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }

            InitializeSettingButton();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Copies stored preferences onto the settings toggles. Missing keys fall back to sound on,
    /// vibration on, screenshots off and chat unblocked. The sound toggle and the AudioSource are
    /// only touched when an object named SoundHandler exists in the scene.
    /// </summary>
    private void InitializeSettingButton()
    {
        try
        {
            if (PlayerPrefs.GetInt("SetSound", 1) == 1)
            {
                GameObject soundHandlerObj = GameObject.Find("SoundHandler");
                if (soundHandlerObj != null)
                {
                    AudioSource audioSource = soundHandlerObj.GetComponent<AudioSource>();

                    bool Status = true;
                    // The toggle and the audio source are switched together, so the toggle state
                    // matches whether the source can play.
                    SoundBtn.GetComponent<Toggle>().isOn = Status;
                    audioSource.enabled = Status;
                }

            }
            else
            {
                GameObject soundHandlerObj = GameObject.Find("SoundHandler");
                if (soundHandlerObj != null)
                {
                    AudioSource audioSource = soundHandlerObj.GetComponent<AudioSource>();
                    bool Status = false;
                    SoundBtn.GetComponent<Toggle>().isOn = Status;
                    audioSource.enabled = Status;
                }
            }

            if (PlayerPrefs.GetInt("Vibration", 1) == 1)
            {
                VibrationBtn.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                VibrationBtn.GetComponent<Toggle>().isOn = false;
            }

            if (PlayerPrefs.GetInt("ScreenShot", 0) == 1)
            {
                ScreenShotBtn.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                ScreenShotBtn.GetComponent<Toggle>().isOn = false;
            }

            if (PlayerPrefs.GetInt("BlockChat", 0) == 1)
            {
                BlockChatBtn.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                BlockChatBtn.GetComponent<Toggle>().isOn = false;
            }

        }
        catch (System.Exception ex)
        {
            Debug.Log("Exception : " + ex.Message);
        }
    }

    /// <summary>
    /// Entry point when joining a table. Any seat count other than 5 or 9, for example 6 or 0, is
    /// treated as 9. After the layout is built, every seat is reset to show only the seat-me icon.
    /// </summary>
    public void OnEnterToTheGameAssignTotalSeat(int TotalSeat)
    {
        NumberOfTableSeat = TotalSeat;
        if (TotalSeat != 9 && TotalSeat != 5)
        {
            NumberOfTableSeat = 9;
        }
        AssignNumberOfSeatsToTable();
        DisplaySetMeIconOnly();
    }

    /// <summary>
    /// Activates one layout root, hides the other and rebuilds the three Current arrays from that
    /// layout's arrays. For a NumberOfTableSeat other than 5 or 9 it does nothing, and the previous
    /// arrays stay.
    /// </summary>
    public void AssignNumberOfSeatsToTable()
    {
        try
        {
            if (NumberOfTableSeat == 5)
            {
                SetOfFiveSeat_Obj.SetActive(true);
                SetOfNineSeat_Obj.SetActive(false);
                // Fresh arrays each time, so entries from a previous layout never linger when
                // switching from nine seats to five.
                CurrentSeatList = new GameObject[NumberOfTableSeat];
                CurrentRefPosOfSeatList = new GameObject[NumberOfTableSeat];
                CurrentSeatPot = new GameObject[NumberOfTableSeat];
                AssignCurrentSeatList_RefPos_SeatPot(SeatListOfFive, RefSeatPosOFive, SeatPotOfFive);
            }
            else if (NumberOfTableSeat == 9)
            {
                SetOfNineSeat_Obj.SetActive(true);
                SetOfFiveSeat_Obj.SetActive(false);
                CurrentSeatList = new GameObject[NumberOfTableSeat];
                CurrentRefPosOfSeatList = new GameObject[NumberOfTableSeat];
                CurrentSeatPot = new GameObject[NumberOfTableSeat];
                AssignCurrentSeatList_RefPos_SeatPot(SeatListOfNine, RefSeatPosOfNine, SeatPotOfNine);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }


    public void ToggleTableStats()
    {
        // Flips the Animator's Open bool, so each call opens the stats panel if it was closed and
        // closes it if it was open.
        tableStatsAnimator.SetBool("Open", !tableStatsAnimator.GetBool("Open"));
    }
    public void AddStats(string text)
    {
        AddStats(text, "white");
    }
    public void AddStats(string text, string color)
    {
        // Appends a new line wrapped in a rich text color tag named by color, for example red; the
        // one-argument overload uses white.
        tableStatsText.text += "\n<color=" + color + ">" + text + "</color>";
    }

    public void setTableName(string GameName, string GameTableType, string GameType, double SmallBlind, double BigBlind)
    {
        // Builds the table title from the name and both blinds rounded to whole numbers: name
        // Table with blinds 5 and 10 gives Table - 5/10. The table type and game type arguments
        // are not read here.
        tableNameText.text = GameName + " - " + SmallBlind.ToString("F0") + "/" + BigBlind.ToString("F0");
    }

    public void ResetPotAmountAndPotComissionAmt()
    {
        PotAmount = 0;
        PotComissionAmount = 0;
    }

    /// <summary>
    /// Each of these wrappers sets one pot value through its property, so the matching label
    /// updates as well.
    /// </summary>
    public void AssignPotAmount(double PotAmt)
    {
        this.PotAmount = PotAmt;
    }
    public void AssignDetecedAmount(double Amt)
    {
        this.DetectedAmt = Amt;
    }
    public void AssignRemainingAmtAfterDetect(double Amt)
    {
        this.RemainingAfterDetectionAmt = Amt;
    }
    /// <summary>
    /// Same effect as AssignRemainingAmtAfterDetect: both write RemainingAfterDetectionAmt.
    /// </summary>
    public void AssignRemainingAmountAftrDetection(double Amt)
    {
        this.RemainingAfterDetectionAmt = Amt;
    }
    public void AssignPotComissionAmount(double ComissionAmt)
    {
        this.PotComissionAmount = ComissionAmt;
    }

    //Display PotAmount
    public void DisplayPot()
    {
        // The split coins show only on the first DisplayPot after DisplayCommisionPot armed
        // showCoinAnim; clearing the flag stops later calls from replaying it. The Invoke hides
        // both coin objects again after 0.5 seconds.
        if (showCoinAnim)
        {
            DetectedMoney.SetActive(true);
            RemainingMoney.SetActive(true);
            showCoinAnim = false;
            Invoke("DisableCommisionAnim", 0.5f);
        }

        // The main pot is always shown and the commission pot always hidden, even when the split
        // animation has just started.
        Pot.SetActive(true);
        HideCommision();
    }

    private void DisableCommisionAnim()
    {
        DetectedMoney.SetActive(false);
        RemainingMoney.SetActive(false);
    }

    //Display CommisionPot
    public void DisplayCommisionPot()
    {
        // Tournament tables never show the commission pot or arm the split animation. On other
        // tables the commission pot appears, and the next DisplayPot call plays the split before
        // hiding it.
        if (GameTableType == TOURNAMENT)
        {
            CommisionPot.SetActive(false);
        }
        else
        {
            showCoinAnim = true;
            CommisionPot.SetActive(true);
        }
    }

    public void HideCommision()
    {
        CommisionPot.SetActive(false);
    }

    public void HidePot()
    {
        Pot.SetActive(false);
    }

    public void OnSeatMe(int SeatNumber)
    {
        try
        {
            // When selection is allowed, it hides any message, rotates seats using the current
            // MySeatNumber, clears the join-in flag and asks for balance info for the tapped
            // SeatNumber. When PlayerCanSelectSeat is false the tap is ignored.
            if (PlayerCanSelectSeat)
            {
                HideMessagePopUp();
                PlaySeatShuffle();
                JoinInResponse.instance.JoinInStatus = false;
                ConnectionAndResponseScript.instance.RequestGetBalanceInfo(SeatNumber);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void EnableSeatMeButtonOfAll()
    {
        // Applies to every seat in the current layout. The try wraps the whole loop, so if one
        // seat lacks a SeatInfo the seats after it are skipped and only the message is logged.
        try
        {
            foreach (GameObject SeatObj in CurrentSeatList)
            {
                SeatObj.GetComponent<SeatInfo>().EnableSeatMeButton();
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void DisableSeatMeButtonOfAll()
    {
        try
        {
            foreach (GameObject SeatObj in CurrentSeatList)
            {
                SeatObj.GetComponent<SeatInfo>().DisableSeatMeButton();
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    /// <summary>
    /// Only seats whose seat-me button is visible switch back to the plain icon; seats showing
    /// something else keep it. Unlike its neighbours it has no try block, so an exception reaches
    /// the caller.
    /// </summary>
    public void InactiveAllSeatMeButton()
    {
        foreach (GameObject SeatObj in CurrentSeatList)
        {
            if (SeatObj.GetComponent<SeatInfo>().SeatMeButton.gameObject.activeSelf)
            {
                SeatObj.GetComponent<SeatInfo>().DisplaySeatMeIconOnly();
            }
        }
    }



    /// <summary>
    /// Requests avatar pictures by seat index from PlayersInfoResponses. It stops at once when
    /// there is no avatar array, and seats beyond the array's length are left alone: with 9 seats
    /// and 6 avatars, only seats 0 to 5 get a request.
    /// </summary>
    public void AssignSprite()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (PlayersInfoResponses.instance.PlayersAvtar == null)
            {
                return;
            }
            if (i < PlayersInfoResponses.instance.PlayersAvtar.Length)
            {
                ProfilePicManager.Instance.GetPicture(PlayersInfoResponses.instance.PlayersAvtar[i], CurrentSeatList[i].GetComponent<SeatInfo>().AssignProfileAvtar);
            }
        }

    }

    /// <summary>
    /// Copies the per-seat arrays into the seats by index, so every array must be at least as long
    /// as CurrentSeatList. A shorter one throws inside the try: seats already written keep their
    /// new values while later seats keep their previous data. It then styles each seat and
    /// refreshes MyBalance.
    /// </summary>
    public void AssignSeatInfo(double[] PlayersAmount, string[] PlayersName, string[] PlayerAvtar, bool[] isPlayerType, int[] PlayerID, string Cmd)
    {
        try
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = PlayersAmount[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName = PlayersName[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID = PlayerID[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().IsPlayerType = isPlayerType[i];

                // An occupied seat loads its avatar and then chooses its look. The local player's
                // seat, or a seat with PlayerID -1, gets the transparent background, and -1 also
                // gets the transparent seat. Any other occupied seat is drawn normally unless it
                // is folded.
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty)
                {
                    ProfilePicManager.Instance.GetPicture(PlayerAvtar[i], CurrentSeatList[i].GetComponent<SeatInfo>().AssignProfileAvtar);
                    if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId || CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentBG();
                        ProfilePicManager.Instance.GetPicture(PlayerAvtar[i], CurrentSeatList[i].GetComponent<SeatInfo>().AssignProfileAvtar);
                        if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                        }
                    }
                    else
                    {
                        if (!CurrentSeatList[i].GetComponent<SeatInfo>().IsFolded && CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID != -1)
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetNormalBG();
                        }
                        else
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                        }

                    }
                }
                else
                {
                    // An empty seat has its cards and turn bar hidden and is drawn as a
                    // transparent seat; its avatar is still requested from the matching array
                    // entry.
                    CurrentSeatList[i].GetComponent<SeatInfo>().DisableAllPlayerCards();
                    CurrentSeatList[i].GetComponent<SeatInfo>().WaitingProgressBar.SetActive(false);
                    ProfilePicManager.Instance.GetPicture(PlayerAvtar[i], CurrentSeatList[i].GetComponent<SeatInfo>().AssignProfileAvtar);
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }

                // MyBalance is only refreshed when the local player holds a seat; otherwise it
                // keeps its previous value.
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                {
                    TableManager.instance.MyBalance = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit;
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Refreshes MyBalance from the first seat whose name matches the local player id; with no
    /// match MyBalance is left unchanged.
    /// </summary>
    public void getMyCurrentBalance()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                TableManager.instance.MyBalance = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit;
                break;
            }
        }
    }

    /// <summary>
    /// Writes Bal both into the local player's seat credit and into MyBalance. If the local player
    /// has no seat, neither value changes.
    /// </summary>
    public void UpdateMyBalance(double Bal)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = Bal;
                TableManager.instance.MyBalance = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit;
                break;
            }
        }
    }

    /// <summary>
    /// SeatNumber is one-based: seat 3 writes CurrentSeatList[2]. Out-of-range numbers, including
    /// 0, throw inside the try and are only logged.
    /// </summary>
    public void AssignSingleSeatInfo(int SeatNumber, string PlayerName, string PlayerAvtar)
    {
        try
        {
            CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().PlayerName = PlayerName;
            ProfilePicManager.Instance.GetPicture(PlayerAvtar, CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().AssignProfileAvtar);
            CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().DisableSeatMeButton();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Frees a one-based seat by clearing its name and avatar, then chooses the seat's new look.
    /// </summary>
    public void CancelSingleSeatInfo(int SeatNumber)
    {
        try
        {
            CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().PlayerName = string.Empty;
            ProfilePicManager.Instance.GetPicture(string.Empty, CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().AssignProfileAvtar);

            //For when current client cancel
            if (SeatReservationResponse.instance.User_name == ConnectionAndResponseScript.instance.PlayerId)
            {
                CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().EnableSeatMeButton();
                ResetSeatShuffle();
                ShowSelectYourSeatPopUp();

            }
            else if (!IsPlayerSitting())
            {
                CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().DisplaySeatMeIconOnly();
            }
            else
            {
                CurrentSeatList[SeatNumber - 1].GetComponent<SeatInfo>().DisableAll();
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void DisableBuyInPopUp()
    {
        try
        {
            BuyInPopUp.GetComponent<PopUpAnimationScript>().HidePopUpAnimation();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void StartCancellationCounter()
    {
        try
        {
            // Started by name because StopCancellationCounter stops it with the same string, and
            // Unity's StopCoroutine with a string only stops coroutines started in that string
            // form.
            StartCoroutine("PlayConter");
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Ticks once per second from 0 up to Seat_hold_time, updating the timer text and playing a
    /// click sound on each tick when a SoundManager exists. If it runs to the end, it sends the
    /// cancellation request for MySeatNumber. With a hold time of 30 that is 30 ticks showing 00:30
    /// down to 00:01, and the request goes out about 30 seconds after the start.
    /// </summary>
    IEnumerator PlayConter()
    {
        float waitTime = InfoResponses.instance.Seat_hold_time;
        int counter = 0;
        // counter is an int compared with a float, so a fractional hold time rounds up: 30.5 gives
        // 31 ticks.
        while (counter < waitTime)
        {
            AssignTimer(counter);
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlaySound("ButtonSound");
            }
            yield return new WaitForSeconds(1);
            counter++;
        }
        SendSeatCancelRequest();
        yield return null;
    }

    /// <summary>
    /// Shows the seconds left in the form 00:SS. Values below 10 get a leading zero: hold time 30
    /// with counter 25 leaves 5, shown as 00:05, while counter 10 leaves 20, shown as 00:20.
    /// </summary>
    public void AssignTimer(int CounterValue)
    {
        float CancelValue = InfoResponses.instance.Seat_hold_time - CounterValue;
        if (CancelValue < 10)
        {
            BuyInPopUp.GetComponent<BuyInPopUpScript>().BuyInTimerText.text = "00:0" + CancelValue;
        }
        else
        {
            BuyInPopUp.GetComponent<BuyInPopUpScript>().BuyInTimerText.text = "00:" + CancelValue;
        }
    }
    public void StopCancellationCounter()
    {
        StopCoroutine("PlayConter");
    }

    /// <summary>
    /// Frees the local player's own seat through CancelSingleSeatInfo, so MySeatNumber must still
    /// hold that one-based seat.
    /// </summary>
    public void RemoveSeatReservationInfo()
    {
        try
        {
            CancelSingleSeatInfo(MySeatNumber);
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void SendSeatCancelRequest()
    {
        ConnectionAndResponseScript.instance.SendSeatCancellationRequest(MySeatNumber);
    }

    /// <summary>
    /// Rotates the seats so the local player's seat moves to reference position 0. The offset N -
    /// MySeatNumber + 1 is added to each index and wrapped once: with 9 seats and MySeatNumber 3
    /// the offset is 7, so index 0 goes to position 7, index 1 to 8 and index 2 to 0. A single
    /// subtraction only wraps correctly when MySeatNumber is between 1 and N.
    /// </summary>
    public void PlaySeatShuffle()
    {
        try
        {
            // The condition reduces to MySeatNumber == 1. The offset would then equal N and every
            // seat would map to its own position, so nothing needs to move.
            if ((this.NumberOfTableSeat - this.MySeatNumber) == (this.NumberOfTableSeat - 1))
            {
                return;
            }
            int SeatShuffle = this.NumberOfTableSeat - this.MySeatNumber + 1;
            int IndexValue = 0;
            for (int i = 0; i < NumberOfTableSeat; i++)
            {
                IndexValue = i + SeatShuffle;
                if (IndexValue >= NumberOfTableSeat)
                {
                    IndexValue -= NumberOfTableSeat;
                }
                CurrentSeatList[i].GetComponent<MoveAnimation>().TargetPos = CurrentRefPosOfSeatList[IndexValue].transform.localPosition;
                CurrentSeatList[i].GetComponent<MoveAnimation>().Animate();

                // Every seat's pot is hidden, since the pot a seat uses now follows its new
                // position.
                CurrentSeatPot[i].SetActive(false);
                // Each seat takes the pot and reference of the position it is moving to, so later
                // coin animations start from the right place.
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat = CurrentSeatPot[IndexValue].GetComponent<SeatPotInfo>();
                CurrentSeatList[i].GetComponent<SeatInfo>().AssignRefCurrentSeat(CurrentRefPosOfSeatList[IndexValue]);

            }
            AssignTransparentBG();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Same mapping as PlaySeatShuffle, but the seats jump straight to their positions without
    /// animation. There is no early return for seat 1, where the mapping is the identity.
    /// </summary>
    public void PlayDirectSeatShuffle()
    {
        try
        {
            int SeatShuffle = this.NumberOfTableSeat - this.MySeatNumber + 1;
            int IndexValue = 0;
            for (int i = 0; i < NumberOfTableSeat; i++)
            {
                IndexValue = i + SeatShuffle;
                if (IndexValue >= NumberOfTableSeat)
                {
                    IndexValue -= NumberOfTableSeat;
                }
                CurrentSeatList[i].transform.localPosition = CurrentRefPosOfSeatList[IndexValue].transform.localPosition;
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat = CurrentSeatPot[IndexValue].GetComponent<SeatPotInfo>();
                CurrentSeatList[i].GetComponent<SeatInfo>().AssignRefCurrentSeat(CurrentRefPosOfSeatList[IndexValue]);

                CurrentSeatPot[i].SetActive(false);
            }
            AssignTransparentBG();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    //If Client Restart the game that means he/she select the seat
    public void ResetSeatShuffle()
    {
        {
            // With MySeatNumber 1 the layout is already unrotated, so only the card positions are
            // reset.
            if ((this.NumberOfTableSeat - this.MySeatNumber) == (this.NumberOfTableSeat - 1))
            {
                ArrangeSeatCardPosition();
                return;
            }

            // If the local player still holds a seat, the rotation is kept.
            for (int j = 0; j < CurrentSeatList.Length; j++)
            {
                if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                {
                    return;
                }
            }

            // Moves every seat back to its own reference position and pot, undoing the rotation.
            // Pots that are showing and have a MoveAnimation are animated to follow.
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {

                CurrentSeatList[i].GetComponent<MoveAnimation>().TargetPos = CurrentRefPosOfSeatList[i].transform.localPosition;
                CurrentSeatList[i].GetComponent<MoveAnimation>().Animate();
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat = CurrentSeatPot[i].GetComponent<SeatPotInfo>();
                CurrentSeatList[i].GetComponent<SeatInfo>().AssignRefCurrentSeat(CurrentRefPosOfSeatList[i]);
                if (CurrentSeatPot[i].activeSelf && CurrentSeatPot[i].GetComponent<MoveAnimation>() != null)
                {
                    CurrentSeatPot[i].GetComponent<MoveAnimation>().Animate();
                }
            }

        }
    }

    //Update or reset card position of seat
    public void ArrangeSeatCardPosition()
    {

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().ResetCardPosition();
        }
    }

    public void ArrangeAllDealorPos()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().ArrangeDealorPosition();
        }
    }

    /// <summary>
    /// Dims the local player's seat and any seat with PlayerID -1, which also gets the transparent
    /// seat. Other seats are not touched, so a seat dimmed earlier is not restored here.
    /// </summary>
    public void AssignTransparentBG()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId || CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentBG();
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }
            }
        }
    }

    /// <summary>
    /// Subtracts the blinds from the seats whose names match. A seat matching both names loses both
    /// amounts, and when several seats share a name each of them is charged.
    /// </summary>
    public void DeductBlindAmount(string SmallBlindPlacedBy, string BigBlindPlacedBy, int SmallBlindAmount, int BigBlindAmount)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == SmallBlindPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit - SmallBlindAmount;
            }
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BigBlindPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit - BigBlindAmount;
            }
        }
    }

    /// <summary>
    /// Assigns credits by seat index, but only to seats whose profile is visible; hidden seats keep
    /// their old credit. PlayerAmount must cover every seat index, or the loop stops at the
    /// exception.
    /// </summary>
    public void UpdatePlayerAmount(double[] PlayerAmount)
    {
        try
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().Profile.activeSelf)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = PlayerAmount[i];
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Same update as UpdatePlayerAmount, applied after a 1.5 second wait.
    /// </summary>
    public IEnumerator UpdatePlayerAmountWithDelay(double[] PlayerAmount)
    {
        yield return new WaitForSeconds(1.5f);
        try
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().Profile.activeSelf)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = PlayerAmount[i];
                }
            }
        }
        catch (System.Exception Ex)
        {
            Debug.Log(Ex.Message);
        }
        yield return null;
    }

    /// <summary>
    /// An empty list clears IsFolded on every seat, which is the only way this method clears it; a
    /// non-empty list only adds folds. Each named seat is marked folded, made transparent, and has
    /// its cards handled by DisableFoldedPlayerCard.
    /// </summary>
    public void AssignFoldedPlayers(string[] FoldedPlayers)
    {
        try
        {
            if (FoldedPlayers.Length < 1)
            {
                for (int i = 0; i < CurrentSeatList.Length; i++)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().IsFolded = false;
                }
            }

            for (int i = 0; i < FoldedPlayers.Length; i++)
            {


                for (int j = 0; j < CurrentSeatList.Length; j++)
                {
                    if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == FoldedPlayers[i])
                    {
                        CurrentSeatList[j].GetComponent<SeatInfo>().IsFolded = true;
                        CurrentSeatList[j].GetComponent<SeatInfo>().SetTransparentSeat();
                        instance.DisableFoldedPlayerCard(CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName);
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void DistributePlayerCards(string[] Cards)
    {
        // Starts the coroutine below, so the call returns before any card is assigned.
        StartCoroutine(DistributePlayerCardsAnimation(Cards));
    }


    /// <summary>
    /// Hands out cards in seat-list order, one entry per eligible seat. Eligible means not folded,
    /// IsPlayerType set and the seat occupied. nextSeatIndex resumes the search after the last seat
    /// served. Example: if only seats 0 and 2 qualify, Cards[0] goes to seat 0 and Cards[1] to seat
    /// 2. Entries beyond the number of eligible seats are never assigned.
    /// </summary>
    IEnumerator DistributePlayerCardsAnimation(string[] Cards)
    {
        int nextSeatIndex = 0;
        for (int i = 0; i < Cards.Length; i++)
        {
            for (int j = nextSeatIndex; j < CurrentSeatList.Length; j++)
            {
                if (!CurrentSeatList[j].GetComponent<SeatInfo>().IsFolded && CurrentSeatList[j].GetComponent<SeatInfo>().IsPlayerType && CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName != string.Empty)
                {
                    CurrentSeatList[j].GetComponent<SeatInfo>().AssignPlayerCard(Cards[i]);
                    nextSeatIndex = j + 1;
                    break;
                }
                // Each seat skipped costs one frame, and each card is followed by a 0.1 second
                // pause. Six entries going to six consecutive eligible seats take about 0.6
                // seconds.
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }

    /// <summary>
    /// Same seat-matching rule as DistributePlayerCardsAnimation, with no delays and
    /// UpdatePlayerCard in place of AssignPlayerCard.
    /// </summary>
    public void UpdatePlayerCardsBeforeWinning(string[] Cards)
    {
        int nextSeatIndex = 0;
        for (int i = 0; i < Cards.Length; i++)
        {
            for (int j = nextSeatIndex; j < CurrentSeatList.Length; j++)
            {
                if (!CurrentSeatList[j].GetComponent<SeatInfo>().IsFolded && CurrentSeatList[j].GetComponent<SeatInfo>().IsPlayerType && CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName != string.Empty)
                {
                    CurrentSeatList[j].GetComponent<SeatInfo>().UpdatePlayerCard(Cards[i]);
                    nextSeatIndex = j + 1;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Acts only while count is 10 or less; count 11 leaves every bar as it is. The named player's
    /// bar starts only if it is not already active, so repeated calls do not restart it, and every
    /// other seat's bar is stopped.
    /// </summary>
    public void ShowWaitingProgressBar(int count, string whoseTurn)
    {
        if (count <= 10)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == whoseTurn)
                {
                    if (!CurrentSeatList[i].GetComponent<SeatInfo>().WaitingProgressBar.activeSelf)
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().StartProgressBar();
                    }
                }
                else
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().StopProgressBar();
                }
            }
        }
    }

    public void StopAllProgressBar()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().StopProgressBar();
        }
    }

    /// <summary>
    /// Rebuilds the action buttons from the turn status: all buttons are cleared, Fold always
    /// appears, and the rest are added by rule. Example: IsBet false, CurrentBet 20, BankruptcyCall
    /// false, RaiseAllowed true and CheckAllowed false give Fold, Call and Raise.
    /// </summary>
    public void DisplayAvailableBettingOptions(TurnStatusResponse Obj)
    {
        if (BettingOptionsManager.instance.AutoBetPopUp.activeSelf)
        {
            BettingOptionsManager.instance.DisableAutoBetPopUp();
        }


        BettingOptionsManager.instance.EnableBettingOptionsPopUp();
        BettingOptionsManager.instance.DisableAllButtons_BettingPopUp();
        BettingOptionsManager.instance.DisplayFoldButton();

        // An open bet option takes precedence over call. A call flagged with BankruptcyCall shows
        // All-in instead of Call.
        if (Obj.IsBet == true)
        {
            BettingOptionsManager.instance.DisplayBetButton();
        }
        else if (Obj.CurrentBet != 0)
        {
            if (Obj.BankruptcyCall)
            {
                BettingOptionsManager.instance.DisplayAll_InButton();
            }
            else
            {
                BettingOptionsManager.instance.DisplayCallButton();
            }
        }

        if (Obj.RaiseAllowed == true && Obj.IsBet != true)
        {
            BettingOptionsManager.instance.DisplayRaiseButton();
        }
        // All-in as a separate option appears only when neither raise nor check is offered.
        if (Obj.AllInAllowed == true && Obj.RaiseAllowed != true && Obj.CheckAllowed != true)
        {
            BettingOptionsManager.instance.DisplayAll_InButton();
        }
        if (Obj.CheckAllowed == true)
        {
            BettingOptionsManager.instance.DisplayCheckButton();
        }

    }
    public void DisablePlayerCardsOfAllSeat()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().DisableAllPlayerCards();
        }
    }

    /// <summary>
    /// Hides the cards of every seat except the local player's, whose own cards stay visible.
    /// </summary>
    public void DisablePlayerCardsOfAllSeatExceptMyCard()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != ConnectionAndResponseScript.instance.PlayerId)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().DisableAllPlayerCards();
            }
        }
    }

    /// <summary>
    /// Another player who folded has their cards hidden and their name label set to Fold; the local
    /// player's cards are faded instead.
    /// </summary>
    public void DisableFoldedPlayerCard(string NameOfFoldedPlayer)
    {
        for (int j = 0; j < CurrentSeatList.Length; j++)
        {
            if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName != ConnectionAndResponseScript.instance.PlayerId && CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == NameOfFoldedPlayer)
            {
                CurrentSeatList[j].GetComponent<SeatInfo>().DisableAllPlayerCards();
                CurrentSeatList[j].GetComponent<SeatInfo>().SetPlayerName = "Fold";
            }
            else if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId && CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == NameOfFoldedPlayer)
            {
                CurrentSeatList[j].GetComponent<SeatInfo>().FadeCard();
            }
        }
    }

    public void DisablePlayerCardsExceptWinner(string[] WinnerPlayers)
    {
        bool IsWinner = default(bool);
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            IsWinner = false;
            for (int j = 0; j < WinnerPlayers.Length; j++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == WinnerPlayers[j])
                {
                    IsWinner = true;
                    break;
                }
                else
                {
                    IsWinner = false;
                }

            }
        }

    }

    /// <summary>
    /// Walks the full board list but only activates slots that are still hidden, so a later call
    /// animates only the new cards: after 3 cards are shown, a list of 4 reveals slot 3 alone. Each
    /// reveal waits 0.1 seconds, and CommunityCard must have at least as many slots as the list has
    /// cards.
    /// </summary>
    public IEnumerator AssignComunityCards(int[] CommunityCardList)
    {
        for (int i = 0; i < CommunityCardList.Length; i++)
        {
            if (!CommunityCard[i].activeSelf)
            {
                CommunityCard[i].SetActive(true);
                StartCoroutine(AssignSpriteToCommunityCard(CommunityCard[i], CommunityCardList[i]));
                yield return new WaitForSeconds(0.1f);
            }
        }

    }

    public IEnumerator AssignSpriteToCommunityCard(GameObject SingleCommunityCard, int CardNoOfCommunityCard)
    {
        // The face sprite is set 0.2 seconds after the slot is activated, so the slot appears
        // before its face changes.
        yield return new WaitForSeconds(0.2f);
        SingleCommunityCard.GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(CardNoOfCommunityCard);

        yield return null;
    }


    public void DisableAllCommunityCards()
    {
        for (int i = 0; i < CommunityCard.Length; i++)
        {
            CommunityCard[i].SetActive(false);
            // Also resets each slot's color to opaque white, undoing the dimming left by the
            // winner highlight.
            CommunityCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// If the local player holds a seat, it only dims that seat when its PlayerID is -1, and stops.
    /// Otherwise, on non-tournament tables, every empty seat gets its seat-me button back.
    /// </summary>
    public void EnableSeatMeOnResetGame()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }
                return;
            }
        }

        if (!ConnectionAndResponseScript.isTournament)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == string.Empty)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().EnableSeatMeButton();
                }
            }
        }



    }

    /// <summary>
    /// Clears the dealer mark everywhere, then gives it to the first occupied seat with a visible
    /// profile whose PlayerID equals DealerSeatNo. If none matches, no seat shows the dealer.
    /// </summary>
    public void AssignDealerOfName(int DealerSeatNo)
    {
        RemoveDealer();
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty && CurrentSeatList[i].GetComponent<SeatInfo>().Profile.activeSelf)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == DealerSeatNo)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().AssignDealerToSeat();
                    break;
                }
            }

        }
    }

    public void RemoveDealer()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().RemoveDealerOfSeat();
        }
    }

    /// <summary>
    /// Copies as many entries as SeatPotList has, so CurrentSeatPot must be at least that long;
    /// extra CurrentSeatPot entries keep their old objects.
    /// </summary>
    public void AssignCurrentSeatPot(GameObject[] SeatPotList)
    {
        for (int i = 0; i < SeatPotList.Length; i++)
        {
            CurrentSeatPot[i] = SeatPotList[i];
        }
    }

    /// <summary>
    /// Copies the first NumberOfTableSeat entries of each layout array; the Current arrays must
    /// already be allocated at that size.
    /// </summary>
    public void AssignCurrentSeatList_RefPos_SeatPot(GameObject[] SeatList, GameObject[] RefPosOfSeatList, GameObject[] SeatPotList)
    {
        for (int i = 0; i < NumberOfTableSeat; i++)
        {
            CurrentSeatList[i] = SeatList[i];
            CurrentRefPosOfSeatList[i] = RefPosOfSeatList[i];
            CurrentSeatPot[i] = SeatPotList[i];
        }
    }

    /// <summary>
    /// Plays the blind coins from both blind seats, waits for the coin move, then shows their seat
    /// pots. The if-else means a seat matching the big blind name is not also treated as the small
    /// blind.
    /// </summary>
    public IEnumerator AnteDeductionAnimation(string BigBlindPlacedBy, double BigBlindAmount, string SmallBlindPlaceBy, double SmallBlindAmount)
    {

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BigBlindPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().MoveCoin();
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.PotAmountText.text = BigBlindAmount.ToString("F0");
            }
            else if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == SmallBlindPlaceBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().MoveCoin();
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.PotAmountText.text = SmallBlindAmount.ToString("F0");
            }
        }

        // The wait uses the coin animation duration of the first non-null seat, so all seats' coin
        // moves are treated as equally long.
        float t = 0;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i] != null)
            {
                t = CurrentSeatList[i].GetComponent<SeatInfo>().Coin.GetComponent<MoveAnimation>().Duration;
                break;
            }
        }
        yield return new WaitForSeconds(t);

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BigBlindPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.SetActive(true);
            }
            else if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == SmallBlindPlaceBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.SetActive(true);
            }
        }

        yield return null;
    }

    /// <summary>
    /// Only the first seat with the bettor's name animates. Its pot label is set at once, but the
    /// pot itself appears after the coin move finishes.
    /// </summary>
    public IEnumerator CoinAnimationsOnBet(string BetPlacedBy, double BetAmount)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BetPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().MoveCoin();
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.PotAmountText.text = BetAmount.ToString("F0");
                break;
            }
        }

        float t = 0;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i] != null)
            {
                t = CurrentSeatList[i].GetComponent<SeatInfo>().Coin.GetComponent<MoveAnimation>().Duration;
                break;
            }
        }

        yield return new WaitForSeconds(t);

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BetPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.SetActive(true);
                break;
            }
        }

        yield return null;
    }

    /// <summary>
    /// Collects every visible seat pot into the centre. After one coin-move duration, each shown
    /// pot sends its coin to CenterPotCoin and hides its own coin; 0.3 seconds later the pot coins
    /// are restored and the pots hidden. The central pot is then shown, with its values taken from
    /// UpdateAmountOfUserResponse.
    /// </summary>
    public IEnumerator DisableAllCoinPots()
    {
        float t = 0;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i] != null)
            {
                t = CurrentSeatList[i].GetComponent<SeatInfo>().Coin.GetComponent<MoveAnimation>().Duration;
                break;
            }
        }

        yield return new WaitForSeconds(t);

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.activeSelf)
            {
                SeatPotInfo SeatPotInfoObj = new SeatPotInfo();
                SeatPotInfoObj = CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat;
                SeatPotInfoObj.CoinToMoveToCenterPot.SetActive(true);
                SeatPotInfoObj.CoinToMoveToCenterPot.GetComponent<MoveAnimation>().TargetPos = CenterPotCoin.transform.position;
                SeatPotInfoObj.MoveCoinToCenterPot();

                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.PotCoin.SetActive(false);
            }
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.activeSelf)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.PotCoin.SetActive(true);
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatPotInfoOfSeat.gameObject.SetActive(false);
            }
        }

        // DisplayPot runs before DisplayCommisionPot here, so the split animation armed by
        // DisplayCommisionPot plays on the next DisplayPot call, not this one. The
        // remaining-after-deduction value starts equal to the pot amount.
        instance.DisplayPot();
        if (UpdateAmountOfUserResponse.instance.CanDisplayPotCommision)
        {
            instance.DisplayCommisionPot();
        }
        instance.AssignPotAmount(UpdateAmountOfUserResponse.instance.PotAmount);
        instance.AssignRemainingAmtAfterDetect(UpdateAmountOfUserResponse.instance.PotAmount);
        instance.AssignPotComissionAmount(UpdateAmountOfUserResponse.instance.PotComissionAmount);
        yield return null;
    }

    /// <summary>
    /// After 0.9 seconds it clones WinningCoin for each winner's first matching seat, labels that
    /// seat Winner and moves the clone from WinningCoin's x and y to the seat's coin start point,
    /// keeping the clone's own z. The pot is hidden once a winner is found, and each non-matching
    /// seat checked costs one frame.
    /// </summary>
    public IEnumerator WinningCoinAnimation(string[] WinnerName)
    {
        yield return new WaitForSeconds(0.9f);
        for (int j = 0; j < WinnerName.Length; j++)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == WinnerName[j])
                {
                    GameObject W_Coin = Instantiate(WinningCoin);
                    DisplayPlayerBetStatus(WinnerName[j], "Winner");
                    W_Coin.transform.parent = WinningCoin.transform.parent;
                    W_Coin.transform.position = new Vector3(WinningCoin.transform.position.x, WinningCoin.transform.position.y, W_Coin.transform.position.z);
                    W_Coin.transform.localScale = WinningCoin.transform.localScale;
                    W_Coin.SetActive(true);
                    W_Coin.GetComponent<MoveAnimation>().TargetPos = CurrentSeatList[i].GetComponent<SeatInfo>().Coin.GetComponent<MoveAnimation>().RefStartPos.transform.position;
                    W_Coin.GetComponent<MoveAnimation>().AnimateCoin();
                    HidePot();
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
        }

        yield return null;
    }

    /// <summary>
    /// Mirror of WinningCoinAnimation: the clone starts at the refunded seat's coin start point, is
    /// parented under that seat's parent and travels to WinningCoin's position, and the seat is
    /// labelled Refund. It has no per-seat frame wait and leaves the pot visible.
    /// </summary>
    public IEnumerator RefundCoinAnimation(string[] RefundPlayerName)
    {
        yield return new WaitForSeconds(0.9f);
        for (int j = 0; j < RefundPlayerName.Length; j++)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == RefundPlayerName[j])
                {
                    GameObject W_Coin = Instantiate(WinningCoin);
                    DisplayPlayerBetStatus(RefundPlayerName[j], "Refund");
                    W_Coin.transform.parent = CurrentSeatList[i].GetComponent<SeatInfo>().transform.parent;
                    W_Coin.transform.position = CurrentSeatList[i].GetComponent<SeatInfo>().Coin.GetComponent<MoveAnimation>().RefStartPos.transform.position;
                    W_Coin.transform.localScale = WinningCoin.transform.localScale;
                    W_Coin.SetActive(true);
                    W_Coin.GetComponent<MoveAnimation>().TargetPos = new Vector3(WinningCoin.transform.position.x, WinningCoin.transform.position.y, W_Coin.transform.position.z);
                    W_Coin.GetComponent<MoveAnimation>().AnimateCoin();
                    break;
                }
            }
        }
        yield return null;
    }

    public void DisplayPlayerBetStatus(string BetPlacedBy, string BetOption)
    {
        // Every seat with the given name is updated, not only the first.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == BetPlacedBy)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().EnableBetStatus();
                CurrentSeatList[i].GetComponent<SeatInfo>().setPlayerBetStatus(BetOption, BetPlacedBy);
            }
        }
    }

    public IEnumerator HideAllPlayerBetStatus()
    {
        // Clears all bet status labels after 0.8 seconds.
        yield return new WaitForSeconds(0.8f);
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().DisableBetStatus();
        }
    }

    //In Game Spectators can not see the card
    public bool IsASpectator()
    {
        // Returns true when the local player has no seat or sits in a seat with PlayerID -1, and
        // restyles seats along the way. The first loop stops at the local player's seat, and each
        // seat visited before it is dimmed unless labelled Fold. Example: with the local player at
        // index 2 and PlayerID 5, indices 0 and 1 are dimmed and the method returns false.
        bool notSeated = false;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }
                notSeated = false;
                break;
            }
            else
            {
                notSeated = true;
                if (CurrentSeatList[i].GetComponent<SeatInfo>().SetPlayerName != "Fold")
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentBG();
                }

                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }
            }
        }

        // notSeated stays true only if the loop never reached the local player's seat.
        if (notSeated)
        {
            return true;
        }

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentBG();
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// After 1.2 seconds, shows the won amount on each winner's seat; WinningAmount is matched to
    /// WinnerName by index. Each seat shows one toast, for the first name it matches.
    /// </summary>
    public IEnumerator ShowToastMessage(string[] WinnerName, int[] WinningAmount)
    {
        yield return new WaitForSeconds(1.2f);
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            for (int j = 0; j < WinnerName.Length; j++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == WinnerName[j])
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().ShowToastMessage(WinningAmount[j].ToString());
                    break;
                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Double overload: amounts show two decimals, so 12.5 becomes 12.50, whereas the int overload
    /// prints whole numbers.
    /// </summary>
    public IEnumerator ShowToastMessage(string[] WinnerName, double[] WinningAmount)
    {
        yield return new WaitForSeconds(1.2f);
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            for (int j = 0; j < WinnerName.Length; j++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == WinnerName[j])
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().ShowToastMessage(WinningAmount[j].ToString("F2"));
                    break;
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// For each seat matching a winner, it moves the cards to the centre, reveals their faces and
    /// highlights the cards in that winner's WinnerCards entry, so WinnerCards must be as long as
    /// WinnerName. A seat matching several names is processed once per name.
    /// </summary>
    public IEnumerator ShowWinnerCardHighlight(string[] WinnerName, string[] WinnerCards)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            for (int j = 0; j < WinnerName.Length; j++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == WinnerName[j])
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().MovePlayerCardsToCenter();
                    CurrentSeatList[i].GetComponent<SeatInfo>().AssignPlayerCardsSprite();
                    CurrentSeatList[i].GetComponent<SeatInfo>().ShowCardHighLightOfSeat(WinnerCards[j]);

                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Highlights board cards that appear in any winner's comma-separated card list and dims the
    /// rest to half opacity. Card numbers are compared as text, so an entry written with a leading
    /// space would not match. Example: board 12 and 30 with the single entry 12,40 highlights 12
    /// and leaves 30 at 0.5 alpha.
    /// </summary>
    public IEnumerator ShowCommunityCardHighLight(string[] WinnerCards)
    {
        int[] CurrentCommunityCard = CommunityCardManager.instance.CommunityCards;
        for (int i = 0; i < CurrentCommunityCard.Length; i++)
        {
            for (int j = 0; j < WinnerCards.Length; j++)
            {
                string[] SplitWinnerCards = WinnerCards[j].Split(',');
                for (int k = 0; k < SplitWinnerCards.Length; k++)
                {
                    if (CurrentCommunityCard[i].ToString() == SplitWinnerCards[k])
                    {
                        CommunityCard[i].GetComponent<HighLightCard>().ShowHighLightCard();
                        CommunityCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        // A matched card is done: no later winner's entries dim it again.
                        j = WinnerCards.Length;
                        break;
                    }
                    else
                    {
                        CommunityCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                }
            }
        }

        yield return null;
    }

    public void StopWinnerCardHighLight()
    {
    }

    public void ShowCardCombinationMessage(string CardCombinationMessage)
    {
        // Only the local player's seat shows the combination text.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().ShowCardCombinationMessage(CardCombinationMessage);
                break;
            }
        }
    }

    /// <summary>
    /// Clears the low highlight on the board slots counted by CommunityCardManager and on the local
    /// player's cards; the board list must not be longer than CommunityCard.
    /// </summary>
    void HideLowHeighLightCard()
    {
        for (int j = 0; j < CommunityCardManager.instance.CommunityCards.Length; j++)
        {
            CommunityCard[j].GetComponent<HighLightCard>().StopLowHighLightCard();
        }

        for (int j = 0; j < CurrentSeatList.Length; j++)
        {
            if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                for (int i = 0; i < CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCardsNo.Length; i++)
                {
                    CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCard[i].GetComponent<HighLightCard>().StopLowHighLightCard();
                }
            }
        }
    }

    /// <summary>
    /// Delivers a chat message to the first seat with that name; a name with no seat is ignored.
    /// </summary>
    public void ShowPlayerMessage(string playerName, string message)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == playerName)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().ShowMessage(message);
                break;
            }
        }
    }

    /// <summary>
    /// Same lookup as ShowPlayerMessage, showing a smile instead of text.
    /// </summary>
    public void ShowPlayerSmile(string playerName, string smileName)
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == playerName)
            {
                CurrentSeatList[i].GetComponent<SeatInfo>().ShowSmile(smileName);
                break;
            }
        }
    }

    /// <summary>
    /// Pulses the low highlight on the cards of the local hand combination. Each pass clears
    /// earlier highlights, lights matching board slots and the local player's matching cards, waits
    /// 0.5 seconds and restarts itself with count + 1. Starting at 0 gives passes 0 to 3, four in
    /// all over about 2 seconds, and the call with count 4 ends at once.
    /// </summary>
    public IEnumerator ShowCombinationCardHighLight(int[] CombinationCards, int count)
    {
        if (count > 3)
        {
            yield break;
        }

        int[] CurrentCommunityCard = CommunityCardManager.instance.CommunityCards;
        string[] MyCards = PlayerCardsResponse.instance.Cards;

        HideLowHeighLightCard();

        for (int i = 0; i < CurrentCommunityCard.Length; i++)
        {
            for (int k = 0; k < CombinationCards.Length; k++)
            {
                if (CurrentCommunityCard[i] == CombinationCards[k])
                {
                    CommunityCard[i].GetComponent<HighLightCard>().ShowLowHighLightCard();
                    CommunityCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    break;
                }
            }
        }

        for (int j = 0; j < CurrentSeatList.Length; j++)
        {
            if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                for (int i = 0; i < CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCardsNo.Length; i++)
                {
                    for (int k = 0; k < CombinationCards.Length; k++)
                    {
                        // Player cards are stored as text, so the integer combination card is
                        // converted before comparing.
                        if (CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCardsNo[i] == CombinationCards[k].ToString())
                        {
                            //Show highlight of player cards
                            CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCard[i].GetComponent<HighLightCard>().ShowLowHighLightCard();
                            CurrentSeatList[j].GetComponent<SeatInfo>().PlayerCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        }
                    }
                }
            }
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(ShowCombinationCardHighLight(CombinationCards, count + 1));

    }

    public void HideCardCombinationMessage()
    {

        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().HideCardCombinationMessage();
        }
    }

    public void StopWinningSpriteAnimationOfall()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().StopWinningSpriteAnimation();
        }
    }

    /*ManageSeatMeButton=Show to those who enter as spectator only
     * If player sit on a table then we need to show 
     * Seat me button only to player who already in the screen*/
    public void ManageSeatMeButton()
    {
        // Restyles every seat by whether the local player sits. Occupied seats always lose the
        // seat-me button and are transparent when folded or PlayerID -1, normal otherwise; the
        // local player's own seat gets the transparent background instead. Empty seats show an
        // invite button on private tables, or only the icon, while the local player sits, and the
        // full seat-me button while they do not.
        bool isSeated = IsPlayerSitting();
        if (isSeated)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty)
                {
                    if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatMeButton();
                        CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentBG();
                        if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                        }
                    }
                    else
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatMeButton();
                        if (CurrentSeatList[i].GetComponent<SeatInfo>().IsFolded || CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                        }
                        else
                        {
                            CurrentSeatList[i].GetComponent<SeatInfo>().SetNormalBG();
                        }

                    }
                }
                else
                {
                    if (ConnectionAndResponseScript.isPrivateTable)
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().DisplayInviteButton();
                    }
                    else
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().DisplaySeatMeIconOnly();
                    }
                }
            }
        }
        else if (!isSeated)
        {
            for (int i = 0; i < CurrentSeatList.Length; i++)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatMeButton();
                    if (CurrentSeatList[i].GetComponent<SeatInfo>().IsFolded || CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID == -1)
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                    }
                    else
                    {
                        CurrentSeatList[i].GetComponent<SeatInfo>().SetNormalBG();
                    }
                }
                else
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().EnableSeatMeButton();
                }
            }
        }
    }

    bool IsPlayerSitting()
    {
        // The empty-name check keeps an empty local player id from counting as seated just because
        // some seat is free.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                {
                    return true;
                }
            }

        }
        return false;
    }

    public void AssignSeatNumber()
    {
        // Takes the SeatNumber of the last seat matching the local player, since the loop does not
        // stop at the first; with no match, MySeatNumber keeps its value.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                MySeatNumber = CurrentSeatList[i].GetComponent<SeatInfo>().SeatNumber;
            }
        }
    }

    public void DisplaySetMeIconOnly()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            CurrentSeatList[i].GetComponent<SeatInfo>().DisplaySeatMeIconOnly();
        }
    }

    public void CheckIfPlayerAlreadyInTheGame()
    {
        // Shows the select-your-seat message only when no seat carries the local player's name.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                return;
            }
        }
        ShowSelectYourSeatPopUp();
    }

    public void IsPlayerInTheGame()
    {
        // For a seated local player with IsPlayerType set, a visible message is hidden; without
        // it, Please wait for next hand is shown. An unseated player sees no change.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            //For player coming from tournament time out win
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                if (CurrentSeatList[i].GetComponent<SeatInfo>().IsPlayerType)
                {
                    if (MessagePopUp.activeSelf)
                    {
                        HideMessagePopUp();
                    }
                }
                else
                {
                    ShowMessagePopUp("Please wait for next hand");
                }

                return;
            }
        }
    }

    public void DisableSeatMeIconWhenPLayerSit()
    {
        // isSeated ends true only when the loop breaks on the local player's seat; otherwise the
        // last seat checked leaves it false and the method returns. With an empty seat list it
        // stays true, but there are no seats to change.
        bool isSeated = true;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                isSeated = true;
                break;
            }
            isSeated = false;
        }

        if (!isSeated)
            return;

        // Once the local player sits, each empty seat shows an invite button on private tables, or
        // the seated variant of the disabled seat-me state.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == string.Empty)
            {
                if (ConnectionAndResponseScript.isPrivateTable)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().DisplayInviteButton();
                }
                else
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatMeButtonPlayerSit();
                }
            }
        }
    }

    /// <summary>
    /// Counts seats with a non-empty name, the local player included: 3 named seats out of 9 return
    /// 3.
    /// </summary>
    public int getPlayerActiveCount()
    {
        int PlayersCount = 0;
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName != string.Empty)
            {
                PlayersCount++;
            }
        }
        return PlayersCount;
    }

    public bool IsPlayerExistInTheGameAfterReset()
    {
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
            {
                return true;
            }
        }
        return false;
    }

    public IEnumerator ShowWinningCombinationMessage(string WinBy)
    {
        // The flag is raised for the 0.2 second delay, so a hide request arriving in that window
        // is retried until the message has been shown.
        showingWinningCard = true;
        yield return new WaitForSeconds(0.2f);
        WinningCombinationMessage.SetActive(true);
        WinningCombiText.text = WinBy;
        showingWinningCard = false;
    }

    /// <summary>
    /// If called during that delay, it hides what is visible and reschedules itself every 0.25
    /// seconds while the flag is set. Example: a hide at 0.1 seconds retries at 0.35, after the
    /// message appeared at 0.2, and hides it.
    /// </summary>
    public void HideWinningCombinationMessage()
    {
        WinningCombinationMessage.SetActive(false);
        if (showingWinningCard)
        {
            Invoke("HideWinningCombinationMessage", 0.25f);
        }
    }
    public void ShowSelectYourSeatPopUp()
    {
        ShowMessagePopUp(SELCT_YOUR_SEAT);
    }

    /// <summary>
    /// Reuses the single message popup: it is activated and its text replaced, so a newer message
    /// overwrites an older one.
    /// </summary>
    public void ShowMessagePopUp(string MessageText)
    {
        if (MessagePopUp.activeSelf)
        {
            StopCoroutine(MessagePopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        MessagePopUp.SetActive(true);
        MessagePopUpText.text = MessageText;
    }

    /// <summary>
    /// Runs the popup's own hide animation as a coroutine on this component, and only when the
    /// popup is visible.
    /// </summary>
    public void HideMessagePopUp()
    {
        if (MessagePopUp.activeSelf)
        {
            StartCoroutine(MessagePopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
    }

    public void OnClickSettingButton()
    {
        if (SettingPopup.activeSelf)
        {
            SettingPopup.SetActive(false);
        }
        else
        {
            SettingPopup.SetActive(true);
        }
    }

    void InitializePlayer(int[] PlayersAmount, string[] PlayersName, string[] PlayerAvtar, bool[] isPlayerType, int[] PlayerID, string Cmd)
    {
    }

    void AddPlayer()
    {

    }


    //TOURNAMENT
    public void AssignTournamentSeatInfo(double[] PlayersAmount, string[] PlayersName, string[] PlayerAvtar, bool[] isPlayerType, int[] PlayerID, string Cmd)
    {
        // Fills seats by index from the tournament list: seat i takes entry i while i is below
        // PlayersName.Length, so the other arrays must be at least that long. Seats past the list
        // are cleared. No try block wraps this method, so a short array throws to the caller.
        for (int i = 0; i < CurrentSeatList.Length; i++)
        {
            if (i < PlayersName.Length)
            {
                // The same array is stored on each pass; it holds the names of the players
                // currently seated.
                instance.ExistingTournamentPlayer = PlayersName;
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = PlayersAmount[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName = PlayersName[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID = PlayerID[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().IsPlayerType = isPlayerType[i];
                CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatMeButton();

                if (!CurrentSeatList[i].GetComponent<SeatInfo>().IsFolded && CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID != -1)
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetNormalBG();
                }
                else
                {
                    CurrentSeatList[i].GetComponent<SeatInfo>().SetTransparentSeat();
                }

                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                {
                    TableManager.instance.MyBalance = CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit;
                }
                ProfilePicManager.Instance.GetPicture(PlayerAvtar[i], CurrentSeatList[i].GetComponent<SeatInfo>().AssignProfileAvtar);
            }
            else
            {
                // A seat past the list that still carries the local user's name from an earlier
                // update is checked against the new list. If the winner popup is not up, no logout
                // is in progress and the name is absent from every entry, the lost popup opens.
                // Example: six seats before, five names now, seat 5 held the user and the name is
                // missing, so the popup shows.
                if (CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName == UserData.user_name && !ConnectionAndResponseScript.instance.tournamentWinnerPopup.activeSelf && !ConnectionAndResponseScript.instance.LogoutClickFlag)
                {
                    int j = 0;
                    for (j = 0; j < PlayersName.Length; j++)
                    {
                        if (PlayersName[j] == UserData.user_name)
                            break;
                    }

                    if (j == PlayersName.Length)
                        ConnectionAndResponseScript.instance.tournamentLostPopup.SetActive(true);
                }

                // The seat is reset to empty: no credit, no name, PlayerID 0, no player type, with
                // the profile, seat-me button, cards and turn bar hidden.
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerCredit = 0;
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerName = string.Empty;
                CurrentSeatList[i].GetComponent<SeatInfo>().PlayerID = 0;
                CurrentSeatList[i].GetComponent<SeatInfo>().IsPlayerType = false;
                CurrentSeatList[i].GetComponent<SeatInfo>().DisableSeatProfile();
                CurrentSeatList[i].GetComponent<SeatInfo>().SeatMeButton.gameObject.SetActive(false);

                CurrentSeatList[i].GetComponent<SeatInfo>().DisableAllPlayerCards();
                CurrentSeatList[i].GetComponent<SeatInfo>().WaitingProgressBar.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Switches the client to watching: from then on OnSeatMe ignores seat taps until
    /// PlayerCanSelectSeat is set back to true.
    /// </summary>
    public void OnClickWatchGame()
    {
        PlayerCanSelectSeat = false;
    }
}
