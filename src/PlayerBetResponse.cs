/*
 * Turns one player's betting action into table feedback: a chip animation for the amount, a line
 * in the action log and a status label on that seat. The connection script fills the fields and
 * raises its event, and the handler reads them once. Folded, checked and amount-carrying actions
 * each take their own branch. Every branch ends with DisplayPlayerBetStatus, which receives the
 * raw BetOptions text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBetResponse : MonoBehaviour
{

    public static PlayerBetResponse instance;
    private bool folded;
    private string[] playersName;
    private bool bankrupt;
    private bool secondCheck;
    private string placedByName;
    private bool disconnect;
    private double[] playersAmount;
    private bool ischecked;
    private int placedBy;
    private double bet;
    private double[] playerBets;
    private string betOptions;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnPlayerBetResponseAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnPlayerBetResponseAssigned -= OnValuesAssigned;
    }


    public bool Folded { get => folded; set => folded = value; }
    public string[] PlayersName { get => playersName; set => playersName = value; }
    public bool Bankrupt { get => bankrupt; set => bankrupt = value; }
    public bool SecondCheck { get => secondCheck; set => secondCheck = value; }
    public string PlacedByName { get => placedByName; set => placedByName = value; }
    public bool Disconnect { get => disconnect; set => disconnect = value; }
    public double[] PlayersAmount { get => playersAmount; set => playersAmount = value; }
    public bool Checked { get => ischecked; set => ischecked = value; }
    public int PlacedBy { get => placedBy; set => placedBy = value; }
    public double Bet { get => bet; set => bet = value; }
    public double[] PlayerBets { get => playerBets; set => playerBets = value; }
    public string BetOptions { get => betOptions; set => betOptions = value; }

    public void OnValuesAssigned()
    {
        Debug.Log("PlayerBets Assigned Successfully but player is folded "+Folded);
        // Folded is tested before BetOptions, so a folded player is logged as folded, in gray,
        // whatever the option string says.
        if (!Folded)
        {


            if (BetOptions != "Check")
            {
                double debitAmount = 0;
                // PlayersName and PlayerBets are parallel arrays, so the index of the matching
                // name selects the bet. For example, names [A, B, C] with bets [0, 20, 40] and
                // PlacedByName B give a debitAmount of 20. The loop stops at the first match. With
                // no match, debitAmount stays 0 and no animation plays.
                for (int i = 0; i < PlayersName.Length; i++)
                {
                    if (PlayersName[i] == PlacedByName)
                    {
                        Debug.Log("PlacedByName : " + PlacedByName + " , PlayerBets : " + PlayerBets[i]);
                        // Guards the indexed read of PlayerBets. If it throws, the message is
                        // logged and debitAmount stays 0.
                        try
                        {
                            debitAmount = PlayerBets[i];
                            // A zero or negative amount skips the chip animation, but it is still
                            // written to the log below.
                            if (debitAmount > 0)
                            {
                                StartCoroutine(TableManager.instance.CoinAnimationsOnBet(PlacedByName, debitAmount));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Debug.LogError("" + ex.Message);
                        }
                        break;
                    }

                }

                //static text string on middle of the table

                string actionVerb = string.Empty;

                // Any option other than Raise, Bet or Check is reported as called, including
                // unrecognised strings.
                if (BetOptions == "Raise")
                {
                    actionVerb = "raised";
                }
                else if (BetOptions == "Bet")
                {
                    actionVerb = "bet";
                }
                else
                {
                    actionVerb = "called";
                }

                // F0 formats the amount with no decimals, so 25.4 is shown as 25.
                TableManager.instance.AddStats(PlacedByName + " " + actionVerb + " " + debitAmount.ToString("F0"));

            }
            else
            {
                TableManager.instance.AddStats(PlacedByName + " checked");
            }

        }
        else
        {
            TableManager.instance.AddStats(PlacedByName + " folded","gray");
        }
        TableManager.instance.DisplayPlayerBetStatus(PlacedByName, BetOptions);
    }


}
