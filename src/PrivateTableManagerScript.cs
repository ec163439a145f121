using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The "my private tables" list: its rows, and the filters GetAllMyPrivateTables sends (money type,
/// active and inactive tables, sort column and order). Every filter change asks for the list again.
/// </summary>
public class PrivateTableManagerScript : MonoBehaviour
{
    public static PrivateTableManagerScript instance;

    public GameObject PrivateTableItemPrefab;
    public GameObject ContentParent;
    public List<PrivateTableItemController> PrivateTableEntryList = new List<PrivateTableItemController>();

    public Toggle ActiveToggle;
    public Toggle InActiveToggle;

    public string MoneyType;
    public string Active;
    public string InActive;
    public string SortField;
    public string SortKey;

    void OnEnable()
    {
        instance = this;
        AssignDefault();
    }

    /// <summary>
    /// Money type follows the lobby's choice and the status filters the toggles as the scene set
    /// them; the list is sorted by table name, ascending.
    /// </summary>
    public void AssignDefault()
    {
        MoneyType = LandingScreenScript.GameMoneytype;
        Active = ActiveToggle.isOn ? "1" : "0";
        InActive = InActiveToggle.isOn ? "1" : "0";
        SortField = "table_name";
        SortKey = "ASC";
    }

    //Called From Scene
    public void OnVirtualMoneyClick()
    {
        MoneyType = "Virtual Money";
        PrivateTableConnectionResponse.instance.SendGetAllPrivateTablesRequest();
    }

    //Called From Scene
    public void OnRealMoneyClick()
    {
        MoneyType = "Real Money";
        PrivateTableConnectionResponse.instance.SendGetAllPrivateTablesRequest();
    }

    //Called From Scene (value change of either status toggle)
    public void OnStatusToggleChange()
    {
        Active = ActiveToggle.isOn ? "1" : "0";
        InActive = InActiveToggle.isOn ? "1" : "0";
        PrivateTableConnectionResponse.instance.SendGetAllPrivateTablesRequest();
    }

    //Called From Scene: each column header passes its column name, e.g. "buy_in"
    public void OnSortClick(string field)
    {
        // A second click on the same column flips the order.
        if (SortField == field && SortKey == "ASC")
            SortKey = "DESC";
        else
            SortKey = "ASC";
        SortField = field;
        PrivateTableConnectionResponse.instance.SendGetAllPrivateTablesRequest();
    }
}
