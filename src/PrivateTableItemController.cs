using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sfs2X.Core;

/// <summary>
/// One row of the "my private tables" list. GetAllMyPrivateTableResponse sets the fields (entry i of
/// each reply array) and then calls AssignTextValuesToItem. Tapping the row joins that table.
/// </summary>
public class PrivateTableItemController : MonoBehaviour
{
    public string tableNameList;
    public string buyInList;
    public string blindList;
    public string potTypeList;
    public string gameDetailsIdList;
    public string statusList;
    public int minPlayersList;
    public int maxPlayersList;
    public int bigBlindList;
    public int smallBlindList;
    public int totalRequestSentList;
    public int joinPlayersList;

    public Text ID_Text;
    public Text Blind_Text;
    public Text BuyIn_Text;
    public Text PotType_Text;
    public Text RequestSent_Text;
    public Text Players_Text;
    public Text Status_Text;

    public void AssignTextValuesToItem()
    {
        ID_Text.text = tableNameList;
        Blind_Text.text = blindList;
        BuyIn_Text.text = buyInList;
        PotType_Text.text = potTypeList;
        RequestSent_Text.text = totalRequestSentList.ToString();
        // Seated players out of the table's seats, e.g. "2/6".
        Players_Text.text = joinPlayersList + "/" + maxPlayersList;
        Status_Text.text = statusList;
    }

    //Called From Scene
    public void OnClickItem()
    {
        PrivateTableConnectionResponse.instance.OnClickTable(ID_Text.text, Blind_Text.text, BuyIn_Text.text, PotType_Text.text, RequestSent_Text.text, Players_Text.text, Status_Text.text);
        // As after CreatePrivateTable: the table id is the room to join in the private-table zone,
        // and TexasHoldEm loads once the logout completes (PrivateTableConnectionResponse loads it
        // only for a table it created, so the row listens for the logout itself).
        ZoneAndNavigationManager._RoomToJoin = tableNameList;
        ZoneAndNavigationManager._GamePlayZone = ZoneAndNavigationManager._PrivateTableZoneName;
        UserData.privateTableId = tableNameList;
        SmartFoxConnection.Connection.AddEventListener(SFSEvent.LOGOUT, OnLogOut);
        PrivateTableConnectionResponse.instance.SendLogoutRequest();
    }

    void OnLogOut(BaseEvent e)
    {
        SceneManager.LoadScene("TexasHoldEm");
    }
}
