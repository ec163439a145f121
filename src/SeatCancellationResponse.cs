using UnityEngine;

/// <summary>
/// Applies a seat cancellation. A false CancellationStatus changes nothing.
/// </summary>
public class SeatCancellationResponse : MonoBehaviour
{
    public static SeatCancellationResponse instance;

    private bool cancellationStatus;
    private int seatNumber;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnSeatCancellationAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnSeatCancellationAssigned -= OnValuesAssigned;
    }

    public bool CancellationStatus { get => cancellationStatus; set => cancellationStatus = value; }
    public int SeatNumber { get => seatNumber; set => seatNumber = value; }

    public void OnValuesAssigned()
    {
        if (CancellationStatus)
        {
            // The buy-in popup is closed only when the cancelled seat is this player's.
            if (TableManager.instance.BuyInPopUp.activeSelf && SeatNumber == TableManager.instance.MySeatNumber)
            {
                TableManager.instance.DisableBuyInPopUp();
            }
            TableManager.instance.CancelSingleSeatInfo(SeatNumber);


            // When the cancelled seat is this player's, the reservation and join state are reset
            // and the Seat Me buttons refreshed after the seat is cleared.
            if (SeatNumber == TableManager.instance.MySeatNumber)
            {
                SeatReservationResponse.instance.ResetPlayerReserveStatus();
                JoinInResponse.instance.JoinInStatus = false;
                TableManager.instance.ManageSeatMeButton();
            }
        }
    }
}
