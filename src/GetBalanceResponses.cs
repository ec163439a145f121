/*
 * Answers a balance check by choosing which prompt to show. The buy-in popup opens when the user
 * is authenticated and not low on funds; in the other cases only a log line is written. The values
 * are filled by the connection script before it raises the event. Unlike the enable-scoped
 * handlers beside it, this one is attached in Start and removed in OnDestroy, so it keeps
 * listening while the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetBalanceResponses : MonoBehaviour
{
    private bool lowBal;
    private double minAmount;
    private bool authenticationStatus;
    private double maxAmount;
    private double userAmount;

    public static GetBalanceResponses instance;

    /// <summary>
    /// We getting all required values from response object that help us to display some 
    /// game animations like show some text message or seat details etc.
    /// </summary>

    private void OnEnable()
    {
        instance = this;
    }

    void Start()
    {
       
        try
        {
            ConnectionAndResponseScript.OnGetBalanceAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void OnDestroy()
    {
        ConnectionAndResponseScript.OnGetBalanceAssigned -= OnValuesAssigned;
    }


    public bool LowBal { get => lowBal; set => lowBal = value; }
    public double MinAmount { get => minAmount; set => minAmount = value; }
    public bool AuthenticationStatus { get => authenticationStatus; set => authenticationStatus = value; }
    public double MaxAmount { get => maxAmount; set => maxAmount = value; }
    public double UserAmount { get => userAmount; set => userAmount = value; }


    void OnValuesAssigned()
    {
        try
        {
            Debug.Log("!lowBal : " + (!lowBal) + " , authenticationStatus ?: " + authenticationStatus);
            // Authentication is checked first, and a low balance matters only for an authenticated
            // user. If the user is authenticated and not low, the popup opens. If the user is
            // authenticated and low, or not authenticated at all, nothing changes on screen.
            if (authenticationStatus)
            {
                if (!lowBal)
                {
                    Debug.Log("TableManager.instance.BuyInPopUp.SetActive (true);");
                    TableManager.instance.BuyInPopUp.SetActive(true);
                }
                else
                {
                    Debug.Log("Show Buy Chip PopUp");
                }
            }
            else
            {
                Debug.Log("Show Login 1st PopUp");
            }


        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }


}
