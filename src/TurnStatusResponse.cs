/*
 * Holds the latest turn-status values and reacts when ConnectionAndResponseScript raises
 * OnTurnStatusAssigned. Each event refreshes the countdown text. Turn logic runs only when
 * WhoseTurn differs from the last turn it acted on. On the local player's turn, it plays a
 * one-time sound and vibration and then either lets BettingOptionsManager apply an auto action or
 * shows the available betting options. On another player's turn, it hides the betting popups and
 * offers the auto-bet popup.
 */
using UnityEngine;

public class TurnStatusResponse : MonoBehaviour
{
    public static TurnStatusResponse instance;
    private int counter;
    private double currentBet;
    private bool isBet;
    private string whoseTurn;
    private bool allInAllowed;
    private double minRaiseValue;
    private bool checkAllowed;
    private bool raiseAllowed;
    private double raiseValue;
    private bool bankruptcyCall;
    /// <summary>
    /// The name of the player whose turn was last handled, or "--" after ResetLAstPlayerName, which
    /// makes the next event count as a new turn.
    /// </summary>
    string LastTurnPlayerName = "--";
    GameObject AudioPlayer;

    public GameObject buyInPopup;
    /// <summary>
    /// Keeps the sound and vibration to once per own turn. It is cleared when another player's turn
    /// is handled.
    /// </summary>
    bool SoundVibrationPlayed;

    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnTurnStatusAssigned += OnValuesAssigned;
            // Looked up by name once on enable. A missing object leaves this null, and the sound
            // step is then skipped.
            AudioPlayer = GameObject.Find("SoundHandler");
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnTurnStatusAssigned -= OnValuesAssigned;
    }

    public int Counter
    {
        get
        {
            return counter;
        }
        set
        {
            counter = value;
        }
    }

    public double CurrentBet
    {
        get
        {
            return currentBet;
        }
        set
        {
            currentBet = value;
        }
    }

    public bool IsBet
    {
        get
        {
            return isBet;
        }
        set
        {
            isBet = value;
        }
    }

    public string WhoseTurn
    {
        get
        {
            return whoseTurn;
        }
        set
        {
            whoseTurn = value;
        }
    }
    public bool AllInAllowed
    {
        get
        {
            return allInAllowed;
        }
        set
        {
            allInAllowed = value;
        }
    }

    public double MinRaiseValue
    {
        get
        {
            return minRaiseValue;
        }
        set
        {
            minRaiseValue = value;
        }
    }

    public bool CheckAllowed
    {
        get
        {
            return checkAllowed;
        }
        set
        {
            checkAllowed = value;
        }
    }

    public bool RaiseAllowed
    {
        get
        {
            return raiseAllowed;
        }
        set
        {
            raiseAllowed = value;
        }
    }

    public double RaiseValue
    {
        get
        {
            return raiseValue;
        }
        set
        {
            raiseValue = value;
        }
    }

    public bool BankruptcyCall
    {
        get
        {
            return bankruptcyCall;
        }
        set
        {
            bankruptcyCall = value;
        }
    }

    public void OnValuesAssigned()
    {
        AssignTimer(Counter);
        // Repeated events for the same player only update the timer.
        if (LastTurnPlayerName != WhoseTurn)
        {
            TableManager.instance.ShowWaitingProgressBar(Counter, WhoseTurn);
            // For spectators, or while buyInPopup is open, betting popups are closed.
            // LastTurnPlayerName is not updated in that case, so the next event for the same
            // player runs this block again.
            if (!TableManager.instance.IsASpectator() && !buyInPopup.activeSelf)
            {
                if (WhoseTurn == ConnectionAndResponseScript.instance.PlayerId)
                {
                    if (!SoundVibrationPlayed)
                    {
                        SoundVibrationPlayed = true;
                        if (SettingBtnPopUp.IsVibrationEnable)
                        {
                            Handheld.Vibrate();
                        }
                        if (AudioPlayer != null)
                        {
                            AudioPlayer.GetComponent<SoundManager>().PlaySound("MyTurnSound");
                        }
                    }
                    // When an auto action handles the turn, the toggles are cleared and the auto
                    // popup is closed, so each auto option acts on one turn only.
                    if (!BettingOptionsManager.instance.ApplyAutoMethod())
                    {
                        TableManager.instance.DisplayAvailableBettingOptions(GetComponent<TurnStatusResponse>());
                    }
                    else
                    {
                        BettingOptionsManager.instance.ResetAllAutoOptions();
                        BettingOptionsManager.instance.DisableAutoBetPopUp();
                    }
                }
                else
                {
                    SoundVibrationPlayed = false;
                    BettingOptionsManager.instance.DisableAllBettingPopUps();
                    // The auto-bet popup is not offered when the local player's last recorded bet
                    // option is "All In".
                    if (PlayerBetResponse.instance.BetOptions != "All In")
                    {
                        BettingOptionsManager.instance.DisplayAutoBetOptionsPopUp();
                    }
                }
                LastTurnPlayerName = WhoseTurn;
            }
            else
            {
                BettingOptionsManager.instance.DisableAutoBetPopUp();
                BettingOptionsManager.instance.DisableAllBettingPopUps();
            }
        }
    }

    public void ResetLAstPlayerName()
    {
        LastTurnPlayerName = "--";
    }

    /// <summary>
    /// Shows BettingTimer minus the counter as "00:ss" in all three popups, adding a leading zero
    /// below 10. For example, a 30 second timer at counter 23 gives 7, shown as "00:07", and at
    /// counter 5 gives "00:25".
    /// </summary>
    public void AssignTimer(int CounterValue)
    {
        float remainingSeconds = (float)(InfoResponses.instance.BettingTimer - CounterValue);
        if(remainingSeconds< 10)
        {
            BettingOptionsManager.instance.BettingTimerText.text = "00:" + "0" + remainingSeconds.ToString();
            BettingOptionsManager.instance.RaiseTimerText.text = "00:" + "0" + remainingSeconds.ToString();
            BettingOptionsManager.instance.BetTimerText.text = "00:" + "0" + remainingSeconds.ToString();
        }
        else
        {
            BettingOptionsManager.instance.BettingTimerText.text = "00:" + remainingSeconds.ToString();
            BettingOptionsManager.instance.RaiseTimerText.text = "00:" + remainingSeconds.ToString();
            BettingOptionsManager.instance.BetTimerText.text = "00:" + remainingSeconds.ToString();
        }
        
    }
}
