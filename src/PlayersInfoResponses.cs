/*
 * Applies a players-info update to the seats and then checks whether this player must top up. The
 * connection script fills the fields and raises its event. The handler reseats everyone by the
 * tournament or regular path, renumbers the seats and marks folded players. Finally it scans the
 * inactive and low-fund lists for this player's id. A match clears JoinInStatus and requests this
 * player's balance, and GetBalanceResponses turns the answer into a buy-in prompt.
 */
using UnityEngine;

public class PlayersInfoResponses : MonoBehaviour
{
    private int[] playersID;
    private bool[] isServerAvtar;
    private bool status;
    private bool[] playerType;
    private string[] playersAvtar;
    private string[] playersName;
    private bool gameRestarted;
    private string[] lowFundPlayers;
    private string[] sitOutNextHand;
    private int[] lowFundPlayerSeat;
    private string[] observeNextHand;
    private string[] inactiveUsers;
    private bool isWaitingListPlayer;
    private double[] playersAmount;
    private bool cardDistributed;
    private string[] foldedPlayers;
    public static PlayersInfoResponses instance;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    private void OnEnable()
    {
        instance = this;
        ConnectionAndResponseScript.OnPlayeresInfoAssigned += OnValuesAssigned;
    }
    private void OnDisable()
    {
        ConnectionAndResponseScript.OnPlayeresInfoAssigned -= OnValuesAssigned;
    }

    public int[] PlayersID { get => playersID; set => playersID = value; }
    public bool[] IsServerAvtar { get => isServerAvtar; set => isServerAvtar = value; }
    public bool Status { get => status; set => status = value; }
    public bool[] PlayerType { get => playerType; set => playerType = value; }
    public string[] PlayersAvtar { get => playersAvtar; set => playersAvtar = value; }
    public string[] PlayersName { get => playersName; set => playersName = value; }
    public bool GameRestarted { get => gameRestarted; set => gameRestarted = value; }
    public bool IsWaitingListPlayer { get => isWaitingListPlayer; set => isWaitingListPlayer = value; }
    public double[] PlayersAmount { get => playersAmount; set => playersAmount = value; }
    public bool CardDistributed { get => cardDistributed; set => cardDistributed = value; }
    public string[] FoldedPlayers { get => foldedPlayers; set => foldedPlayers = value; }
    public string[] LowFundPlayers { get => lowFundPlayers; set => lowFundPlayers = value; }
    public string[] SitOutNextHand { get => sitOutNextHand; set => sitOutNextHand = value; }
    public int[] LowFundPlayerSeat { get => lowFundPlayerSeat; set => lowFundPlayerSeat = value; }
    public string[] ObserveNextHand { get => observeNextHand; set => observeNextHand = value; }
    public string[] InactiveUsers { get => inactiveUsers; set => inactiveUsers = value; }

    public void OnValuesAssigned()
    {
        Debug.Log("IN PlayersInfoRespomse OnValuesAssigned");
        // Both paths pass the same five parallel arrays. Tournament tables skip ManageSeatMeButton
        // and instead play the seat shuffle after the renumbering below.
        if (TableManager.instance.GameTableType == TableManager.TOURNAMENT)
        {
            Debug.Log("My Seat number : " + TableManager.instance.MySeatNumber);
            TableManager.instance.AssignTournamentSeatInfo(instance.PlayersAmount, instance.PlayersName,
          PlayersAvtar, PlayerType, PlayersID, "PlayerInfo");

        }
        else
        {
            // This log reads PlayersAmount.Length, so the regular path expects the array to be
            // present.
            Debug.Log("PlayersAmount arry length : " + instance.PlayersAmount.Length);
            TableManager.instance.AssignSeatInfo(instance.PlayersAmount, instance.PlayersName,
            instance.PlayersAvtar, instance.PlayerType,instance.PlayersID, "PlayerInfo");

            TableManager.instance.ManageSeatMeButton();
                       
        }

        TableManager.instance.AssignSeatNumber();

        if(TableManager.instance.GameTableType == TableManager.TOURNAMENT)
        {
            TableManager.instance.PlayDirectSeatShuffle();

        }

        TableManager.instance.IsPlayerInTheGame();


        // A null folded list is skipped here, whereas InfoResponses reads its list's length
        // without a check.
        if (FoldedPlayers != null)
        {
            Debug.Log("FoldedPlayersFoldedPlayers");
            TableManager.instance.AssignFoldedPlayers(FoldedPlayers);
        }

        // The inactive list takes precedence. When this player is in InactiveUsers, the low-fund
        // list is not checked.
        if (InactiveUsers != null)
        {
            CheckInactivePlayers();
        }
        // For example, for id X, with InactiveUsers [X] and LowFundPlayers [X], one balance
        // request comes from the inactive check and the low-fund check is skipped. With
        // InactiveUsers null, or not holding X, a match in LowFundPlayers sends the request. This
        // way one update asks for the balance at most once.
        if (LowFundPlayers != null && (InactiveUsers == null || System.Array.IndexOf(InactiveUsers, ConnectionAndResponseScript.instance.PlayerId) < 0))
        {
            CheckLowFundPlayers();
        }
    }

    /// <summary>
    /// Compares each entry with PlayerId by exact string match. On the first match it clears
    /// JoinInStatus and requests the balance for MySeatNumber. Because of the break, a repeated id
    /// still causes only one request.
    /// </summary>
    public void CheckInactivePlayers()
    {
        Debug.Log("CheckInactivePlayers");
        for (int i = 0; i < InactiveUsers.Length; i++)
        {
            if (InactiveUsers[i] == ConnectionAndResponseScript.instance.PlayerId)
            {
                JoinInResponse.instance.JoinInStatus = false;
                ConnectionAndResponseScript.instance.RequestGetBalanceInfo(TableManager.instance.MySeatNumber);
                break;
            }
        }
    }

    /// <summary>
    /// Same scan as CheckInactivePlayers, run over the low-fund list. It is called only when the
    /// inactive list did not already contain this player.
    /// </summary>
    public void CheckLowFundPlayers()
    {
        for (int i = 0; i < LowFundPlayers.Length; i++)
        {
            if (LowFundPlayers[i] == ConnectionAndResponseScript.instance.PlayerId)
            {
                JoinInResponse.instance.JoinInStatus = false;
                ConnectionAndResponseScript.instance.RequestGetBalanceInfo(TableManager.instance.MySeatNumber);
                break;
            }
        }
    }
}
