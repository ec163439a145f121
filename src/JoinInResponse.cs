/*
 * Reacts to the server's answer to a join request. On success it refreshes seating state, hides
 * the seat-me icons and sets JoinInStatus. On failure it removes the seat reservation info.
 * JoinInStatus is public and is cleared elsewhere, by seat cancellation and by the inactive and
 * low-fund checks.
 */
using UnityEngine;

public class JoinInResponse : MonoBehaviour
{

    public static JoinInResponse instance;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    private bool status;
    private bool authenticationStatus;
    public bool JoinInStatus;

    private void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnJoinInResponseAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnJoinInResponseAssigned -= OnValuesAssigned;
    }



    public bool Status { get => status; set => status = value; }
    public bool AuthenticationStatus { get => authenticationStatus; set => authenticationStatus = value; }

    public void OnValuesAssigned()
    {
        if (Status)
        {
            TableManager.instance.IsPlayerInTheGame();
            // When getPlayerActiveCount returns exactly 1, the player is told to wait for the next
            // hand. The join still completes either way.
            if (TableManager.instance.getPlayerActiveCount() == 1)
            {
                TableManager.instance.ShowMessagePopUp("Please wait for next hand");
            }
            TableManager.instance.DisableSeatMeIconWhenPLayerSit();
            JoinInStatus = true;
            Debug.Log("###################Shuffle");
        }
        else
        {
            TableManager.instance.RemoveSeatReservationInfo();
            Debug.Log("###################Remove");
        }



    }

}
