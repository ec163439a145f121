using UnityEngine;

/// <summary>
/// Shows the text of the hand's combination and highlights the cards that form it.
/// </summary>
public class PlayerCombinationResponse : MonoBehaviour
{

    public static PlayerCombinationResponse instance;
    private int[] combinationCards;
    private string cardCombination;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    public int[] CombinationCards { get => combinationCards; set => combinationCards = value; }
    public string CardCombinationMsg { get => cardCombination; set => cardCombination = value; }


    private void OnEnable() {
        instance = this;
        ConnectionAndResponseScript.OnPlayerCombinationAssigned += OnValuesAssigned;
    }
    private void OnDisable() {

        ConnectionAndResponseScript.OnPlayerCombinationAssigned -= OnValuesAssigned;
    }


    void OnValuesAssigned()
    {
        Debug.Log("for cards OnValuesAssigned");

        // The message is shown before the highlight starts, so a failed highlight still leaves the
        // message in place.
        TableManager.instance.ShowCardCombinationMessage(CardCombinationMsg);
        try
        {
            // Errors while starting the highlight are only logged, so the response handling is not
            // interrupted.
            StartCoroutine(TableManager.instance.ShowCombinationCardHighLight(CombinationCards, 1));
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Exception in for cards OnValuesAssigned : " + ex.Message);
        }

    }

}
