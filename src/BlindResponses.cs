/*
 * Keeps the blind values for the current hand and turns them into table feedback when the
 * connection script raises its blind event. The properties are filled from outside before the
 * event fires, and OnValuesAssigned only reads them. The handler is attached on enable and removed
 * on disable, so while the component is disabled the event has no effect here.
 */
using UnityEngine;

public class BlindResponses : MonoBehaviour
{

    /// <summary>
    /// Reassigned on every enable, so it refers to the most recently enabled component.
    /// </summary>
    public static BlindResponses instance;
    private string smallBlindPlacedBy;
    private string bigBlindPlacedBy;
    private bool placeBlind;
    private double smallBlind;
    private double bigBlind;
    private int whoIsDealer;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnBlindResponseAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnBlindResponseAssigned -= OnValuesAssigned;
    }

    public string SmallBlindPlacedBy { get => smallBlindPlacedBy; set => smallBlindPlacedBy = value; }
    public string BigBlindPlacedBy { get => bigBlindPlacedBy; set => bigBlindPlacedBy = value; }
    public bool PlaceBlind { get => placeBlind; set => placeBlind = value; }
    public double SmallBlind { get => smallBlind; set => smallBlind = value; }
    public double BigBlind { get => bigBlind; set => bigBlind = value; }
    public int WhoIsDealer { get => whoIsDealer; set => whoIsDealer = value; }

    void OnValuesAssigned()
    {
        // When PlaceBlind is false the event does nothing at all; no animation, labels or dealer
        // marker are shown, and the stored values are left as they are.
        if (PlaceBlind)
        {
            StartCoroutine(TableManager.instance.AnteDeductionAnimation(BigBlindPlacedBy, BigBlind, SmallBlindPlacedBy, SmallBlind));
            TableManager.instance.DisplayPlayerBetStatus(BigBlindPlacedBy, "BigBlind");
            TableManager.instance.DisplayPlayerBetStatus(SmallBlindPlacedBy, "SmallBlind");
            TableManager.instance.AssignDealerOfName(WhoIsDealer);
        }
    }
}
