using UnityEngine;

/// <summary>
/// Receives the jackpot amount. The handler only logs it; JackpotAmt keeps the last value assigned.
/// </summary>
public class JackPotResponse : MonoBehaviour
{

    public static JackPotResponse instance;
    private double jackpotAmt;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>
    private void OnEnable()
    {
        try
        {
            instance = this;
            // Subscribed in OnEnable and removed in OnDisable, so only an enabled component
            // receives updates.
            ConnectionAndResponseScript.OnJackPotAssigned += OnValueAssigend;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnJackPotAssigned -= OnValueAssigend;
    }

    public double JackpotAmt { get => jackpotAmt; set => jackpotAmt = value; }

    public void OnValueAssigend()
    {
        Debug.Log("JackPot Assigned :" + JackpotAmt);
    }
}
