/*
 * Builds the table from the info received on entering a game. The connection script fills the
 * properties and then raises its event. The handler copies the table type to the table manager
 * first, because the seat count, the seat layout and the later branches all read that stored
 * value. It then sizes the seats, sets the table title, marks folded players and fills the seats
 * by the tournament or regular path. Last, it places the dealer, hides the loader and checks
 * whether this player is already seated.
 */
using System;
using UnityEngine;

public class InfoResponses : MonoBehaviour
{
    private int[] playersID;
    private bool[] isServerAvtar;
    private bool[] playerType;
    private string[] playersAvtar;
    private string[] playersName;
    private bool gameStarted;
    private bool authenticationStatus;
    private string gameName;
    private string gameTableType;
    private double bigBlind;
    private string gameType;
    private double[] playersAmount;
    private bool cardDistributed;
    private string moneyType;
    private string gameTableOwner;
    private double smallBlind;
    private string[] foldedPlayers;
    private int bettingTimer;
    private int seat_hold_time;
    private int whoIsDealer;
    public static InfoResponses instance;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    [SerializeField]
    private GameObject inviteButton;
    /// <summary>
    /// Seat count used only for tournament tables. Regular tables take the count from the length of
    /// PlayersName instead.
    /// </summary>
    public int MaxPlyer;
    private void OnEnable()
    {
        instance = this;
    }

    void Start()
    {
        try
        {
            ConnectionAndResponseScript.OnInfoAssigned += OnInfoAssignedFunctionality;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void OnDestroy()
    {
        ConnectionAndResponseScript.OnInfoAssigned -= OnInfoAssignedFunctionality;
    }

    public int[] PlayersID { get => playersID; set => playersID = value; }
    public bool[] IsServerAvtar { get => isServerAvtar; set => isServerAvtar = value; }
    public bool[] PlayerType { get => playerType; set => playerType = value; }
    public string[] PlayersAvtar { get => playersAvtar; set => playersAvtar = value; }
    public string[] PlayersName { get => playersName; set => playersName = value; }
    public bool GameStarted { get => gameStarted; set => gameStarted = value; }
    public bool AuthenticationStatus { get => authenticationStatus; set => authenticationStatus = value; }
    public string GameName { get => gameName; set => gameName = value; }
    public string GameTableType { get => gameTableType; set => gameTableType = value; }
    public double BigBlind { get => bigBlind; set => bigBlind = value; }
    /// <summary>
    /// Setting GameType also copies the value into the table manager, so TableManager.instance must
    /// exist before this setter runs.
    /// </summary>
    public string GameType { get => gameType; set { gameType = value; TableManager.instance.GameType = gameType; } }
    public double[] PlayersAmount { get => playersAmount; set => playersAmount = value; }
    public bool CardDistributed { get => cardDistributed; set => cardDistributed = value; }
    public string MoneyType { get => moneyType; set => moneyType = value; }
    public string GameTableOwner { get => gameTableOwner; set => gameTableOwner = value; }
    public double SmallBlind { get => smallBlind; set => smallBlind = value; }
    public string[] FoldedPlayers { get => foldedPlayers; set => foldedPlayers = value; }
    public int BettingTimer { get => bettingTimer; set => bettingTimer = value; }
    public int Seat_hold_time { get => seat_hold_time; set => seat_hold_time = value; }
    public int WhoIsDealer { get => whoIsDealer; set => whoIsDealer = value; }

    void OnInfoAssignedFunctionality()
    {
      
        Debug.Log("==>Info Assigned SuccessFully");
        // This null check only guards the log. The steps below read PlayersName.Length and
        // FoldedPlayers.Length directly, so those arrays are expected to be non-null.
        if (PlayersID != null)
        {
            Debug.Log("No of Players :" + instance.PlayersID.Length);
        }
   
        // This must run first, because the branches below compare
        // TableManager.instance.GameTableType rather than the local value.
        TableManager.instance.GameTableType = instance.GameTableType;

        if(TableManager.instance.GameTableType=="Private")
        {
        }
        // For example, a regular table whose PlayersName holds six entries gets six seats, while a
        // tournament table gets MaxPlyer seats however many names arrived.
        if (instance.GameTableType == TableManager.TOURNAMENT)
        {
            TableManager.instance.OnEnterToTheGameAssignTotalSeat(instance.MaxPlyer);
        }
        else
        {
            TableManager.instance.OnEnterToTheGameAssignTotalSeat(instance.PlayersName.Length);
        }
        TableManager.instance.setTableName(GameName, GameTableType, GameType, SmallBlind, BigBlind);

        Debug.Log("TableManager.instance.GameTableTypeTableManager.instance.GameTableTypeTableManager.instance.GameTableType: " +TableManager.instance.GameTableType);
        

        if (TableManager.instance.GameTableType == TableManager.TOURNAMENT)
        {
            // An empty folded list skips the call, so no seat is marked as folded.
            if (instance.FoldedPlayers.Length != 0)
            {
                TableManager.instance.AssignFoldedPlayers(FoldedPlayers);
            }
            TableManager.instance.AssignTournamentSeatInfo(instance.PlayersAmount, instance.PlayersName,
            instance.PlayersAvtar, instance.PlayerType,instance.PlayersID, "Info");
            TableManager.instance.AssignSeatNumber();
            Debug.Log("TableManager.instance.GameTableTypeTableManager.instance.GameTableTypeTableManager.instance.GameTableType: " + TableManager.instance.GameTableType);

            // Only the tournament path plays the seat shuffle, and it runs after seat numbers are
            // assigned.
            TableManager.instance.PlayDirectSeatShuffle();
             
            
        }
        else
        {
            // Regular tables first enable every seat-me button. ManageSeatMeButton then adjusts
            // them once the seats are filled.
            TableManager.instance.EnableSeatMeButtonOfAll();
            if (instance.FoldedPlayers.Length != 0)
            {
                TableManager.instance.AssignFoldedPlayers(FoldedPlayers);
            }
            Debug.Log("AssignSeatInfo call from hear ");

            TableManager.instance.AssignSeatInfo(instance.PlayersAmount, instance.PlayersName,
            instance.PlayersAvtar, instance.PlayerType,instance.PlayersID, "Info");
            TableManager.instance.ManageSeatMeButton();

            TableManager.instance.AssignSeatNumber();
        }

        // Dealer positions are arranged before AssignDealerOfName marks the dealer by its index.
        TableManager.instance.ArrangeAllDealorPos();


        TableManager.instance.AssignDealerOfName(WhoIsDealer);

        // The loader is hidden only after seats, title and dealer are in place.
        ConnectionAndResponseScript.instance.Loader.SetActive(false);

        // Both checks run last, after the seats for this table have been filled.
        TableManager.instance.CheckIfPlayerAlreadyInTheGame();
        TableManager.instance.IsPlayerInTheGame();
    }
}
