/*
 * Takes a snapshot of the game and its players and redraws the seats from it. The connection
 * script fills the properties and then raises its event. OnValuesAssigned reads the seat arrays
 * through the static instance and hands them to the table manager, using the tournament path or
 * the regular path according to the table type. After seating it marks the dealer, refreshes
 * whether this player is in the game, and shows a pending seat reservation again if one exists
 * that has not yet been joined. The handler is attached only while the component is enabled.
 */
using UnityEngine;

public class GameAndPlayersInfoResponses : MonoBehaviour
{
    private int[] playersID;
    private bool[] isServerAvtar;
    private string tableName;
    private bool status;
    private bool[] playerType;
    private string[] playersAvtar;
    private string[] playersName;
    private int[] refillAfterTimer;
    private string[] lowFundPlayers;
    private int whoIsDealer;
    private double bigBlind;
    private string gameType;
    private double[] playersAmount;
    private string moneyType;
    private double smallBlind;


    /// <summary>
    /// Set on each enable. OnValuesAssigned reads the seat arrays through this field, so the data
    /// comes from the most recently enabled instance.
    /// </summary>
    public static GameAndPlayersInfoResponses instance;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnGameAndPlayersInfoAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnGameAndPlayersInfoAssigned -= OnValuesAssigned;
    }

    public int[] PlayersID { get => playersID; set => playersID = value; }
    public bool[] IsServerAvtar { get => isServerAvtar; set => isServerAvtar = value; }
    public string TableName { get => tableName; set => tableName = value; }
    public bool Status { get => status; set => status = value; }
    public bool[] PlayerType { get => playerType; set => playerType = value; }
    public string[] PlayersAvtar { get => playersAvtar; set => playersAvtar = value; }
    public string[] PlayersName { get => playersName; set => playersName = value; }
    public int[] RefillAfterTimer { get => refillAfterTimer; set => refillAfterTimer = value; }
    public string[] LowFundPlayers { get => lowFundPlayers; set => lowFundPlayers = value; }
    public int WhoIsDealer { get => whoIsDealer; set => whoIsDealer = value; }
    public double BigBlind { get => bigBlind; set => bigBlind = value; }
    public string GameType { get => gameType; set => gameType = value; }
    public double[] PlayersAmount { get => playersAmount; set => playersAmount = value; }
    public string MoneyType { get => moneyType; set => moneyType = value; }
    public double SmallBlind { get => smallBlind; set => smallBlind = value; }

    public void OnValuesAssigned()
    {

        Debug.Log("GameAndPlayerInfo Assigned Successfully");

        // Both paths pass the same five parallel arrays and call AssignSeatNumber only after the
        // seat info is written. Only the regular path then calls ManageSeatMeButton. The last
        // argument is a source label, and the other callers pass Info and PlayerInfo.
        if (TableManager.instance.GameTableType == TableManager.TOURNAMENT)
        {
            TableManager.instance.AssignTournamentSeatInfo(instance.PlayersAmount, instance.PlayersName,
          instance.PlayersAvtar, instance.PlayerType,instance.PlayersID, "GameAndPlayerInfo");
            TableManager.instance.AssignSeatNumber();
        }
        else
        {
            Debug.Log("AssignSeatInfo call from hear ");
              TableManager.instance.AssignSeatInfo(instance.PlayersAmount, instance.PlayersName,
            instance.PlayersAvtar, instance.PlayerType,instance.PlayersID, "GameAndPlayerInfo");
            TableManager.instance.AssignSeatNumber();
            TableManager.instance.ManageSeatMeButton();
        }
        
      
        TableManager.instance.AssignDealerOfName(WhoIsDealer);
        TableManager.instance.IsPlayerInTheGame();

        // The reservation is shown again only when this player holds one and has not yet joined.
        // Once JoinInStatus is true this step is skipped.
        if (SeatReservationResponse.instance.PlayerReserveStatus && !JoinInResponse.instance.JoinInStatus)
        {
            SeatReservationResponse.instance.AssignPlayerSeatReserveInfo();
        }

    }
}
