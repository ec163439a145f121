/*
 * Drives the local player's betting controls at a poker table: it shows and hides the action
 * buttons, popups and auto-action toggles, and turns each button press into a bet request sent
 * through ConnectionAndResponseScript. TurnStatusResponse calls ApplyAutoMethod and the popup
 * methods when a turn arrives, and reads the timer Text fields. Fixed-limit and no-limit games
 * differ here: in no-limit, Bet and Raise send MinRaiseValue at once, while otherwise a popup
 * collects the amount and an Ok handler sends it. Popups are opened with SetActive(true) but
 * closed by running their MoveAnimation coroutine on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class BettingOptionsManager : MonoBehaviour
{
    /// <summary>
    /// The Call, Raise and Bet buttons carry their label as a Text on their first child, which the
    /// Set*ButtonText methods rewrite.
    /// </summary>
    public GameObject Fold_Button;
    public GameObject Check_Button;
    public GameObject Bet_Button;
    public GameObject Raise_Button;
    public GameObject Call_Button;
    public GameObject All_In_Button;

    public GameObject BettingOptionsPopUp;
    public GameObject RaisePopUp;
    public GameObject AutoBetPopUp;
    public GameObject BetPopUp;

    /// <summary>
    /// Copied into the isAuto* flags by OnToggleValueChanged. ResetAllAutoOptions clears the
    /// toggles but does not write the flags itself.
    /// </summary>
    public Toggle AutoCheck_Fold_Toggle;
    public Toggle AutoCheck_Toggle;
    public Toggle AutoFold_Toggle;
    public Toggle AutoCall_Toggle;

    /// <summary>
    /// Written by TurnStatusResponse.AssignTimer on every turn-status event, so all three popups
    /// show the same countdown.
    /// </summary>
    public Text BettingTimerText;
    public Text RaiseTimerText;
    public Text BetTimerText;

    /// <summary>
    /// Chat window parts: BG holds one Text child per earlier message, and PreviousMsg is the
    /// template cloned when more children are needed.
    /// </summary>
    public GameObject MessageSender;
    public GameObject BG;
    public InputField Message;
    public GameObject PreviousMsg;
    public GameObject Smiles;

    /// <summary>
    /// Set in OnEnable, so the most recently enabled instance is the one other scripts reach.
    /// </summary>
    public static BettingOptionsManager instance;
    private bool isAutoCheck_Fold;
    private bool isAutoFold;
    private bool isAutoCheck;
    private bool isAutoCall;
    /// <summary>
    /// ApplyAutoMethod sets this to true on every call, and nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool DoCheck;
   

    void OnEnable()
    {
        try
        {
            instance = this;
            
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    public bool IsAutoCheck_Fold
    {
        get
        {
            return isAutoCheck_Fold;
        }
        set
        {
            isAutoCheck_Fold = value;
        }
    }

    public bool IsAutoFold
    {
        get
        {
            return isAutoFold;
        }
        set
        {
            isAutoFold = value;
        }
    }

    public bool IsAutoCheck
    {
        get
        {
            return isAutoCheck;
        }
        set
        {
            isAutoCheck = value;
        }
    }

    public bool IsAutoCall
    {
        get
        {
            return isAutoCall;
        }
        set
        {
            isAutoCall = value;
        }
    }

    public void DisplayFoldButton()
    {
        Fold_Button.SetActive(true);
    }
    public void DisplayCheckButton()
    {
        Check_Button.SetActive(true);
    }
    /// <summary>
    /// The amount is written into the label only in fixed-limit games. In other game types the
    /// label keeps whatever text it already had.
    /// </summary>
    public void DisplayBetButton()
    {
        Bet_Button.SetActive(true);
        if (TableManager.instance.GameType == TableManager.FIX_LIMIT)
        {
            SetBetButtonText(TurnStatusResponse.instance.MinRaiseValue);
        }
    }
    public void DisplayRaiseButton()
    {
        Raise_Button.SetActive(true);
        if (TableManager.instance.GameType == TableManager.FIX_LIMIT)
        {
            SetRaiseButtonText(TurnStatusResponse.instance.MinRaiseValue);
        }
    }

    public void DisplayCallButton()
    {
        Call_Button.SetActive(true);
        // A CurrentBet of 0 leaves the label as plain "Call" (see SetCallButtonText).
        SetCallButtonText(TurnStatusResponse.instance.CurrentBet);
    }

    /// <summary>
    /// Going all-in replaces the amount-based actions: Raise, Call and Bet are hidden, while Fold
    /// and Check stay as they were.
    /// </summary>
    public void DisplayAll_InButton()
    {
        All_In_Button.SetActive(true);
        Raise_Button.SetActive(false);
        Call_Button.SetActive(false);
        Bet_Button.SetActive(false);
    }

    /// <summary>
    /// Every On*Click that sends an action does the same three steps: send the request, animate the
    /// options popup out, and stop the table's progress bars. Fold sends -1 as its amount and Check
    /// sends 0.
    /// </summary>
    public void OnFoldClick()
    {
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Fold", -1);
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
    }

    public void OnCheckClick()
    {
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Check", 0);
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
    }
    /// <summary>
    /// No-limit bets go out immediately at MinRaiseValue. Any other game type opens BetPopUp, and
    /// OnBetOkClick later sends the chosen amount.
    /// </summary>
    public void OnBetClick()
    {
        if (TableManager.instance.GameType == TableManager.NO_LIMIT)
        {
            ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", TurnStatusResponse.instance.MinRaiseValue);
            DisableBettingOptionsPopUp();
            TableManager.instance.StopAllProgressBar();
        }
        else
        {
            EnableBetPopUp();
        }
    }
    public void OnBetOkClick()
    {
        // The cast drops any fractional part of the popup amount, so 12.9 is sent as 12.
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", (int)BetPopUpHandler.instance.RaiseAmount);
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
    }
    /// <summary>
    /// A call is sent with the "Bet" type and the amount to match, TurnStatusResponse.CurrentBet.
    /// </summary>
    public void OnCallClick()
    {
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", TurnStatusResponse.instance.CurrentBet);
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
    }
    /// <summary>
    /// Works like OnBetClick, but the non-no-limit path opens RaisePopUp instead.
    /// </summary>
    public void OnRaiseClick()
    {
        if (TableManager.instance.GameType == TableManager.NO_LIMIT)
        {
            ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", TurnStatusResponse.instance.MinRaiseValue);
            DisableBettingOptionsPopUp();
            TableManager.instance.StopAllProgressBar();
        }
        else
        {
            Debug.Log(" OnRaiseClick ");
            EnableRaisePopUp();
        }
    }
    /// <summary>
    /// Unlike the other handlers, this one closes the popup and stops the progress bars before
    /// sending the request.
    /// </summary>
    public void OnRaiseOkClick()
    {
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", (int)RaisePopUpHandler.instance.RaiseAmount);
    }
    public void OnAllInClick()
    {
        // Called before MyBalance is read, and that balance is then sent as the all-in bet amount.
        TableManager.instance.getMyCurrentBalance();
        Debug.Log("OnAllInClick : " + TableManager.instance.MyBalance);
        ConnectionAndResponseScript.instance.SendBetTypeRequest("Bet", TableManager.instance.MyBalance);
        DisableBettingOptionsPopUp();
        TableManager.instance.StopAllProgressBar();
    }

    public void OnClickMessageIcon()
    {
        if (MessageSender.activeSelf)
        {
            CloseMessageWindow();
        }
        else
        {
            ShowMessageWindow();
        }
    }

    public void OnClickSmiles()
    {
        if (Smiles.activeSelf)
        {
            Smiles.SetActive(false);
        }
        else
        {
            Smiles.SetActive(true);
        }
    }

    public void OnClickSendMessageButton()
    {
        Debug.Log("Send Message");
        ConnectionAndResponseScript.instance.SendMessage(Message.text);
        CloseMessageWindow();
    }

    public void CloseMessageWindow()
    {
        BG.SetActive(false);
        MessageSender.GetComponent<PopUpAnimationScript>().HidePopUpAnimation();
        
    }

    /// <summary>
    /// Clears the input, then fills BG's Text children from MessageList in order. Existing children
    /// are reused first, and the second loop clones PreviousMsg for the rest. For example, with 2
    /// children and 5 messages, children 0 and 1 get messages 0 and 1, and three clones are made
    /// for messages 2 to 4.
    /// </summary>
    public void ShowMessageWindow()
    {
        Debug.Log("ConnectionAndResponseScript.instance.MessageList.Count :  " + ConnectionAndResponseScript.instance.MessageList.Count);
        Message.text = string.Empty;
        MessageSender.SetActive(true);
        BG.SetActive(true);
        // PreviousMsg is switched on before it is cloned so that the clones start active. With no
        // messages, the method returns before either loop runs.
        if(ConnectionAndResponseScript.instance.MessageList.Count > 0)
        {
            PreviousMsg.SetActive(true);
        }
        else
        {
            PreviousMsg.SetActive(false);
            return;
        }
        int k;
        for (k = 0; k < BG.transform.childCount; k++)
        {
            Debug.Log("Already Child :  " + k);
            BG.transform.GetChild(k).GetComponent<Text>().text = ConnectionAndResponseScript.instance.MessageList[k];
        }
        // k carries over from the first loop, so cloning starts at the first message that has no
        // child yet.
        for (; k < ConnectionAndResponseScript.instance.MessageList.Count; k++)
        {
            Debug.Log("Create  Child :  " + k);
            GameObject Obj = Instantiate(PreviousMsg);
            Obj.GetComponent<Text>().text = ConnectionAndResponseScript.instance.MessageList[k];
            Obj.transform.SetParent(BG.transform, false); 
        }
    }

    /// <summary>
    /// Closes the raise and auto-bet popups first so they do not stay on screen together with the
    /// main options popup.
    /// </summary>
    public void EnableBettingOptionsPopUp()
    {
        if (RaisePopUp.activeSelf) { CancelRaisePopUp(); }
        if (AutoBetPopUp.activeSelf) { DisableAutoBetPopUp(); }
        BettingOptionsPopUp.SetActive(true);
    }
    /// <summary>
    /// Runs only if the popup is active, so calling it twice does not start a second close
    /// animation.
    /// </summary>
    public void DisableBettingOptionsPopUp()
    {
        if (BettingOptionsPopUp.activeSelf)
        {
            StartCoroutine(BettingOptionsPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
    }

    /// <summary>
    /// Fold_Button is not touched here, so fold stays available.
    /// </summary>
    public void DisableAllButtons_BettingPopUp()
    {
        Call_Button.SetActive(false);
        Bet_Button.SetActive(false);
        Raise_Button.SetActive(false);
        Check_Button.SetActive(false);
        All_In_Button.SetActive(false);
    }
    /// <summary>
    /// Starts the options popup's close animation without checking whether it is active, then shows
    /// the raise popup.
    /// </summary>
    public void EnableRaisePopUp()
    {
        StartCoroutine(BettingOptionsPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        RaisePopUp.SetActive(true);
    }
    public void DisableRaisePopUpOnOk()
    {
        if (RaisePopUp.activeSelf)
        {
            StartCoroutine(RaisePopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        
    }
    /// <summary>
    /// Goes back from the raise popup to the main options: the raise popup animates out while the
    /// options popup is shown at once.
    /// </summary>
    public void CancelRaisePopUp()
    {
        if (RaisePopUp.activeSelf)
        {
            StartCoroutine(RaisePopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        BettingOptionsPopUp.SetActive(true);
        
    }

    public void EnableBetPopUp()
    {
        StartCoroutine(BettingOptionsPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        BetPopUp.SetActive(true);
    }
    public void DisableBetPopUpOnOk()
    {
        if (BetPopUp.activeSelf)
        {
            StartCoroutine(BetPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }

    }
    public void CancelBetPopUp()
    {
        if (BetPopUp.activeSelf)
        {
            StartCoroutine(BetPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        BettingOptionsPopUp.SetActive(true);

    }

    /// <summary>
    /// Used when the turn passes to someone else or the hand ends. It animates out only the betting
    /// popups that are currently active.
    /// </summary>
    public void DisableAllBettingPopUps()
    {
        if (RaisePopUp.activeSelf)
        {
            StartCoroutine(RaisePopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        if (BetPopUp.activeSelf)
        {
            StartCoroutine(BetPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
        if (BettingOptionsPopUp.activeSelf)
        {
            StartCoroutine(BettingOptionsPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
    }

    public void DisplayAutoBetOptionsPopUp()
    {
        Debug.Log("DisplayAutoBetOptionsPopUpDisplayAutoBetOptionsPopUp");
        AutoBetPopUp.SetActive(true);
    }

    public void DisableAutoBetPopUp()
    {
        if (AutoBetPopUp.activeSelf)
        {
            StartCoroutine(AutoBetPopUp.GetComponent<MoveAnimation>().DisablePopUpAnimation());
        }
    }

    /// <summary>
    /// Performs any selected auto action for the local player's turn. It returns true when the turn
    /// was handled, and false when the caller should show the normal buttons. Priority is
    /// check/fold, then check, then call, then fold.
    /// </summary>
    public bool ApplyAutoMethod()
    {
        // An auto-check that cannot be done this turn is switched off, and the toggles are
        // cleared. If a check is not allowed, the check branch below is therefore never reached.
        if(IsAutoCheck && !TurnStatusResponse.instance.CheckAllowed)
        {
            IsAutoCheck = TurnStatusResponse.instance.CheckAllowed;
            instance.ResetAllAutoOptions();
        }
        // An auto-call is dropped when the server marks the call as a bankruptcy call.
        if (IsAutoCall && TurnStatusResponse.instance.BankruptcyCall)
        {
            IsAutoCall = false;
            instance.ResetAllAutoOptions();
        }
        Debug.Log("ApplyAutoMethod is called  : DoCheck : " + DoCheck);
        DoCheck = true;
        // For example, with CheckAllowed false this folds. Either way it returns true.
        if (IsAutoCheck_Fold )
        {
            if (TurnStatusResponse.instance.CheckAllowed)
            {
                OnCheckClick();
            }
            else
            {
                OnFoldClick();
            }
            return true;
        }
        if (IsAutoCheck )
        {
            if (TurnStatusResponse.instance.CheckAllowed)
            {
                OnCheckClick();
            }
            return true;
        }
        if (IsAutoCall)
        {
            // When IsBet is set, the auto-call is abandoned: the toggles are cleared, the auto
            // popup is closed, and false makes the caller show the manual options.
            if (TurnStatusResponse.instance.IsBet)
            {
                instance.ResetAllAutoOptions();
                instance.DisableAutoBetPopUp();
                return false;
            }
            else
            {
                OnCallClick();
            }
            return true;
        }
        if (IsAutoFold )
        {
            OnFoldClick();
            return true;
        }

        return false;
    }

    /// <summary>
    /// "F0" prints no decimals, so 150.4 shows as "Call\n(150)". An exact 0 shows just "Call".
    /// </summary>
    public void SetCallButtonText(double CallValue)
    {
        if(CallValue == 0.0)
        {
            Call_Button.transform.GetChild(0).GetComponent<Text>().text = "Call" + string.Empty;
        }
        else
        {
            Call_Button.transform.GetChild(0).GetComponent<Text>().text = "Call" + "\n(" +
                              CallValue.ToString("F0") + ")";
        }
    }

    public void SetRaiseButtonText(double RaiseValue)
    {
        Raise_Button.transform.GetChild(0).GetComponent<Text>().text = "Raise" + "\n(" + 
                    RaiseValue.ToString("F0") + ")";
    }

    public void SetBetButtonText(double BetValue)
    {
        Bet_Button.transform.GetChild(0).GetComponent<Text>().text = "Bet" + "\n(" + 
                   BetValue.ToString("F0") + ")";
    }

    /// <summary>
    /// The four flags are read straight from the toggles, so several can be on at once, and
    /// ApplyAutoMethod's order decides which one acts.
    /// </summary>
    public void OnToggleValueChanged()
    {
        Debug.Log("On Toggle Value Changed");
        IsAutoCheck_Fold = AutoCheck_Fold_Toggle.isOn;
        IsAutoCheck = AutoCheck_Toggle.isOn;
        IsAutoFold = AutoFold_Toggle.isOn;
        IsAutoCall = AutoCall_Toggle.isOn;
        Debug.Log("IsAutoCheck_Fold : " + IsAutoCheck_Fold + ", IsAutoCheck : " + IsAutoCheck + ", IsAutoFold : " + IsAutoFold + " , IsAutoCall : " +IsAutoCall);
    }

    /// <summary>
    /// Only the toggle states change here. The isAuto* flags follow only if the toggles' change
    /// event calls OnToggleValueChanged.
    /// </summary>
    public void ResetAllAutoOptions()
    {
        AutoCheck_Fold_Toggle.isOn = false;
        AutoCheck_Toggle.isOn = false;
        AutoFold_Toggle.isOn = false;
        AutoCall_Toggle.isOn = false;
    }
}
