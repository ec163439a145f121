using UnityEngine;

/// <summary>
/// Forwards each community-card update to the table. The dealing coroutine runs on this component,
/// so deactivating its GameObject stops it.
/// </summary>
public class CommunityCardManager : MonoBehaviour
{

    public static CommunityCardManager instance;
    private int[] communityCards;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    public int[] CommunityCards { get => communityCards; set => communityCards = value; }

    private void OnEnable()
    {
        instance = this;
        ConnectionAndResponseScript.OnCommunityCardsAssigned += OnValuesAssigned;
    }

    public void OnValuesAssigned()
    {
        // CommunityCards is passed as it stands, with no null or length check here.
        StartCoroutine(TableManager.instance.AssignComunityCards(CommunityCards));
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnCommunityCardsAssigned -= OnValuesAssigned;
    }

}
