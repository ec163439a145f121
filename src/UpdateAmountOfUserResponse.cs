/*
 * Keeps the pot and per-player balance figures from an OnUpdateAmountOfUserAssigned event and,
 * when that event fires, passes PlayersAmount to TableManager to refresh the seats.
 */
using UnityEngine;

public class UpdateAmountOfUserResponse : MonoBehaviour
{
    public static UpdateAmountOfUserResponse instance;
    private double potComissionPercent;
    private double potAmount;
    private double potComissionAmt;
    private double detectedAmt;
    private double[] playersAmount;
    public bool CanDisplayPotCommision = true;

    private void OnEnable()
    {
        try
        {
            instance = this;
            // Subscribes while enabled, and OnDisable removes the handler so it is not called
            // while the object is inactive.
            ConnectionAndResponseScript.OnUpdateAmountOfUserAssigned += OnValuesAssigned;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnUpdateAmountOfUserAssigned -= OnValuesAssigned;
    }

    public double PotComissionPercent
    {
        get
        {
            return potComissionPercent;
        }
        set
        {
            potComissionPercent = value;
        }
    }

    public double PotAmount
    {
        get
        {
            return potAmount;
        }
        set
        {
            potAmount = value;
        }
    }

    public double PotComissionAmount
    {
        get
        {
            return potComissionAmt;
        }
        set
        {
            potComissionAmt = value;
        }
    }

    public double[] PlayersAmount
    {
        get
        {
            return playersAmount;
        }
        set
        {
            playersAmount = value;
        }
    }

    public double DetectedAmount
    {
        get
        {
            return detectedAmt;
        }
        set
        {
            detectedAmt = value;
        }
    }

    public void OnValuesAssigned()
    {
        // Any exception from the update is caught and only its message is logged, so a failed
        // refresh does not stop the event dispatch.
        try
        {
            Debug.Log("UpdateAmountOfUser Assigned Successfully");
            TableManager.instance.UpdatePlayerAmount(PlayersAmount);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }
}
