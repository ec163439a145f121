/*
 * Shows this player's hole cards when the server sends them. A static flag on
 * BettingRoundIsOverResponse picks the path. While betting is still open, the seat card positions
 * are arranged and the cards are dealt. Once the round is over, the cards go to
 * UpdatePlayerCardsBeforeWinning instead. An empty card array does nothing on either path.
 */
using UnityEngine;

public class PlayerCardsResponse : MonoBehaviour
{

    public static PlayerCardsResponse instance;
    private string[] cards;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    public string[] Cards { get => cards; set => cards = value; }

    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnPlayerCardAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
    private void OnDisable()
    {
        ConnectionAndResponseScript.OnPlayerCardAssigned -= OnValuesAssigned;
    }

    public void OnValuesAssigned()
    {
        Debug.Log("Player Cards Assigned succesfully"+!BettingRoundIsOverResponse.isBettingRoundOver);
        if (!BettingRoundIsOverResponse.isBettingRoundOver)
        {
            Debug.Log("in if condition");
            if (Cards.Length != 0)
            {
                TableManager.instance.ArrangeSeatCardPosition();
                TableManager.instance.DistributePlayerCards(Cards);
            }
        }
        else
        {
            Debug.Log("in else condition : "+Cards.Length);
            // Each card is logged with its index; this has no effect on the table.
            for(int i = 0; i < Cards.Length; i++)
            {
                Debug.Log("Cards : " + i + " : " + Cards[i]);
            }
            if (Cards.Length != 0)
            {
                TableManager.instance.UpdatePlayerCardsBeforeWinning(Cards);
            }
        }
    }
}
