using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one private-table invite row and turns the request status into either Accept/Reject
/// buttons or a status label. The click handlers send the choice for the stored request ID and
/// switch the row to the label at once, without waiting for a reply.
/// </summary>
public class InviteTableController : MonoBehaviour
{
    public Text ID_Value;
    public Text Blind_Value;
    public Text BuyIn_Value;
    public Text PotType_Value;
    public Text RequestSent_Value;
    public Text Player_Value;
    public GameObject Accept_Reject_Buttons;
    public Text Status_Value;
    /// <summary>
    /// Set in AssignValues; it is the ID the accept and reject clicks send.
    /// </summary>
    private int RequestId;

    public void AssignValues(string iD, string blind, string buyIn, string potType, string requestSent, string plyer, int requestStatus, int requestID)
    {
        ID_Value.text = iD;
        Blind_Value.text = blind;
        BuyIn_Value.text = buyIn;
        PotType_Value.text = potType;
        RequestSent_Value.text = requestSent;
        Player_Value.text = plyer;
        RequestId = requestID;
        //accept = 1, reject = 2, Waiting = 0
        switch (requestStatus)
        {
            // Waiting shows the buttons and hides the status label.
            case 0:
                Accept_Reject_Buttons.SetActive(true);
                Status_Value.gameObject.SetActive(false);
                break;

            case 1:
                Accept_Reject_Buttons.SetActive(false);
                Status_Value.gameObject.SetActive(true);
                Status_Value.text = "accepted";
                break;
            case 2:
                Accept_Reject_Buttons.SetActive(false);
                Status_Value.gameObject.SetActive(true);
                Status_Value.text = "rejected";
                // Any status other than 0, 1 or 2 leaves the buttons and label as they were.
                break;
        }
    }

    //Called From Scene Only
    public void OnClickAccepted()
    {
        PrivateTableConnectionResponse.instance.AcceptOrRejectPrivateTableRequest(RequestId, 1); //1=accpetes, 2=reject
        // The row changes right after the request is sent; the server's answer is not awaited.
        Accept_Reject_Buttons.SetActive(false);
        Status_Value.gameObject.SetActive(true);
        Status_Value.text = "accepted";
    }

    public void OnClickRejected()
    {
        // The reject path mirrors accept, with status 2 and the text "rejected".
        PrivateTableConnectionResponse.instance.AcceptOrRejectPrivateTableRequest(RequestId, 2); //1=accpetes, 2=reject
        Accept_Reject_Buttons.SetActive(false);
        Status_Value.gameObject.SetActive(true);
        Status_Value.text = "rejected";
    }
}
