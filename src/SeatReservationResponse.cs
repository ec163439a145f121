/*
 * Takes a seat-reservation result from ConnectionAndResponseScript's OnSeatReservationAssigned
 * event and places the reserved seat on the table through TableManager. The event handler reads
 * whatever the public properties hold when the event fires. When the local player holds the
 * reservation, the Player* fields keep a copy so AssignPlayerSeatReserveInfo can redraw that seat
 * later, and ResetPlayerReserveStatus clears it.
 */
using UnityEngine;

public class SeatReservationResponse : MonoBehaviour
{
    private string user_name;
    private string user_avtar;
    private int seatNumber;
    private bool reservationStatus;
    /// <summary>
    /// The local player's own reservation, kept after later reservations for other seats overwrite
    /// the properties.
    /// </summary>
    public bool PlayerReserveStatus;
    public string PlayerName;
    public string Player_UserAvtar;
    public int PlayerSeatNumber;
    public static SeatReservationResponse instance;

    private void OnEnable()
    {
        try
        {
            instance = this;
            // Subscribes on enable and unsubscribes in OnDisable, so a disabled instance does not
            // handle the event.
            ConnectionAndResponseScript.OnSeatReservationAssigned += OnValuesAssigned;
            
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnSeatReservationAssigned -= OnValuesAssigned;
    }

    public string User_name
    {
        get
        {
            return user_name;
        }
        set
        {
            user_name = value;
        }
    }

    public string User_avtar
    {
        get
        {
            return user_avtar;
        }
        set
        {
            user_avtar = value;
        }
    }

    public int SeatNumber
    {
        get
        {
            return seatNumber;
        }
        set
        {
            seatNumber = value;
        }
    }

    public bool ReservationStatus
    {
        get
        {
            return reservationStatus;
        }
        set
        {
            reservationStatus = value;
        }
    }

    public void OnValuesAssigned()
    {
        Debug.Log("On Seat Reserved: " + ReservationStatus);
        // A false ReservationStatus changes nothing, not even the cached local-player fields.
        if (ReservationStatus)
        {
            TableManager.instance.AssignSingleSeatInfo(SeatNumber, User_name, User_avtar);
            Debug.Log("seatNumber : " + seatNumber + " TableManager.instance.MySeatNumber :  " + TableManager.instance.MySeatNumber);
            // The cancellation counter starts only when the reserved seat is the one TableManager
            // records as this client's seat.
            if(seatNumber == TableManager.instance.MySeatNumber)
            {
                TableManager.instance.StartCancellationCounter();
            }
            if (User_name == ConnectionAndResponseScript.instance.PlayerId)
            {
                PlayerReserveStatus = true;
                PlayerName = User_name;
                PlayerSeatNumber = SeatNumber;
                Player_UserAvtar = User_avtar;
            }
        }
    }

    public void ResetPlayerReserveStatus()
    {
        Debug.Log("ResetPlayerReserveStatus");
        PlayerReserveStatus = false;
        PlayerName = string.Empty;
        // -1 marks that no seat is held. AssignPlayerSeatReserveInfo passes the cached values as
        // they are, even after a reset.
        PlayerSeatNumber = -1;
        Player_UserAvtar = string.Empty;
    }


    public void AssignPlayerSeatReserveInfo()
    {
        TableManager.instance.AssignSingleSeatInfo(PlayerSeatNumber, PlayerName,Player_UserAvtar);
    }
}
