/*
 * Plays out the end of a hand from an OnWinnerAssigned event. It closes all betting popups, hides
 * cards depending on how the hand was won, and starts TableManager coroutines for coin animations,
 * the winner toast, delayed balance updates, refunds and winning-card highlights. The coroutines
 * run on this component, so deactivating its GameObject stops them.
 */
using UnityEngine;

public class WinnerResponse : MonoBehaviour
{
    public static WinnerResponse instance;
    private double[] winAmount;
    private bool jackpotHit;
    private string[] winnerPlayers;
    private string winBy;
    private double[] playerAmounts;
    private double[] refundAmount;
    private string[] refundPlayers;
    private string[] winnerCards;

    public double[] WinAmount
    {
        get
        {
            return winAmount;
        }
        set
        {
            winAmount = value;
        }
    }
    public bool JackpotHit
    {
        get
        {
            return jackpotHit;
        }
        set
        {
            jackpotHit = value;
        }
    }

    public string[] WinnerPlayers
    {
        get
        {
            return winnerPlayers;
        }
        set
        {
            winnerPlayers = value;
        }
    }
    public string WinBy
    {
        get
        {
            return winBy;
        }
        set
        {
            winBy = value;
        }
    }

    public double[] PlayerAmounts
    {
        get
        {
            return playerAmounts;
        }
        set
        {
            playerAmounts = value;
        }
    }

    public double[] RefundAmount
    {
        get
        {
            return refundAmount;
        }
        set
        {
            refundAmount = value;
        }
    }

    public string[] RefundPlayers
    {
        get
        {
            return refundPlayers;
        }
        set
        {
            refundPlayers = value;
        }
    }

    public string[] WinnerCards
    {
        get
        {
            return winnerCards;
        }
        set
        {
            winnerCards = value;
        }
    }

    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnWinnerAssigned += OnValuesAssigned;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnWinnerAssigned -= OnValuesAssigned;
    }

    public void OnValuesAssigned()
    {
        BettingOptionsManager.instance.DisableAutoBetPopUp();
        BettingOptionsManager.instance.DisableAllBettingPopUps();
        // Matches this exact string. In that case all cards except the local player's, plus the
        // community cards, are hidden. Any other WinBy keeps only the winners' cards visible.
        if (WinBy == "EVERYONE ELSE FOLDED")
        {
            Debug.Log("WinBy true");
            TableManager.instance.DisablePlayerCardsOfAllSeatExceptMyCard();
            TableManager.instance.DisableAllCommunityCards();
        }
        else
        {
            Debug.Log("WinBy false");
            TableManager.instance.DisablePlayerCardsExceptWinner(WinnerPlayers);
        }
        StartCoroutine(TableManager.instance.WinningCoinAnimation(WinnerPlayers));
        StartCoroutine(TableManager.instance.ShowToastMessage(WinnerPlayers, WinAmount));
        // PlayerAmounts is optional, but RefundPlayers and WinnerCards are read without a null
        // check, so they must be at least empty arrays.
        if (PlayerAmounts != null)
        {
            StartCoroutine(TableManager.instance.UpdatePlayerAmountWithDelay(PlayerAmounts));
        }
        if(RefundPlayers.Length > 0)
        {
            StartCoroutine(TableManager.instance.RefundCoinAnimation(RefundPlayers));
        }
        StartCoroutine(TableManager.instance.ShowWinningCombinationMessage(WinBy));
        // Card highlights are shown only when winning cards were sent, which can be an empty
        // array, for example after everyone else folded.
        if (WinnerCards.Length > 0)
        {
            StartCoroutine(TableManager.instance.ShowWinnerCardHighlight(WinnerPlayers, WinnerCards));
            StartCoroutine(TableManager.instance.ShowCommunityCardHighLight(WinnerCards));
        }
        TableManager.instance.HideCardCombinationMessage();
    }

    /// <summary>
    /// Returns true if the local PlayerId appears anywhere in WinnerPlayers, with one comparison
    /// per entry.
    /// </summary>
    private bool AreWeWinner()
    {
        for(int i = 0; i < WinnerPlayers.Length; i++)
        {
            if (WinnerPlayers[i] == ConnectionAndResponseScript.instance.PlayerId)
            {
                return true;
            }
        }
        return false;
    }
}
