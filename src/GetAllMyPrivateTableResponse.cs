/*
 * Rebuilds the "my private tables" list. When the connection signals new data, it destroys the old
 * rows, creates one row per table from index-aligned arrays and registers each row with the table
 * manager. The loader is hidden when there are no tables and again after the rows are built.
 */
using UnityEngine;

public class GetAllMyPrivateTableResponse : MonoBehaviour {

    public static GetAllMyPrivateTableResponse instance;

    /// <summary>
    /// All arrays are read by the same index, so each must be at least as long as tableNameList.
    /// </summary>
    public string[] tableNameList;
    public int[] minPlayersList;
    public string[] buyInList;
    public string dbResult;
    public int[] maxPlayersList;
    public int[] bigBlindList;
    public string[] blindsList;
    public int[] smallBlindList;
    public string[] potTypeList;
    public string[] gameDetailsIdList;
    public int[] totalRequestSentList;
    public string[] statusList;
    public int[] joinPlayersList;


    void OnEnable()
    {
        Debug.Log("Enable GetAllMyPrivateTableResponse");
        instance = this;
        PrivateTableConnectionResponse.OnGetAllMyPrivateTableResponseAssigned += OnValueAssign;
    }

    void OnDisable()
    {
        // Unsubscribing on disable stops the rebuild while this object is inactive.
        PrivateTableConnectionResponse.OnGetAllMyPrivateTableResponseAssigned -= OnValueAssign;

    }

    void OnValueAssign()
    {
        Debug.Log("GetAllMyPrivateTableResponse Assigned SuccessFully");
        CreateTableItem();
    }
    public void CreateTableItem()
    {
        // Old rows are removed first, so the list never shows two sets of rows.
        ClearOldEntries();
        Debug.Log("CreateTableItem");
        // No tables: the list stays empty and the loader is still hidden.
        if (tableNameList == null)
        {
            PrivateTableConnectionResponse.instance.Loader.SetActive(false);
            Debug.Log("TableNameList is NULL");
            return;
        }
        for (int i = 0; i < tableNameList.Length; i++)
        {
            GameObject item = Instantiate(PrivateTableManagerScript.instance.PrivateTableItemPrefab);
            item.transform.SetParent(PrivateTableManagerScript.instance.ContentParent.transform, false);
            // Rows are named from 1, e.g. the third table's row is "TableItem3".
            item.name = "TableItem" + (i + 1);

            // Each row gets the i-th entry of every array, so one index describes one table.
            item.GetComponent<PrivateTableItemController>().tableNameList = tableNameList[i];
            item.GetComponent<PrivateTableItemController>().minPlayersList = minPlayersList[i];
            item.GetComponent<PrivateTableItemController>().buyInList = buyInList[i];
            item.GetComponent<PrivateTableItemController>().maxPlayersList = maxPlayersList[i];
            item.GetComponent<PrivateTableItemController>().bigBlindList = bigBlindList[i];
            item.GetComponent<PrivateTableItemController>().blindList = blindsList[i];
            item.GetComponent<PrivateTableItemController>().smallBlindList = smallBlindList[i];
            item.GetComponent<PrivateTableItemController>().potTypeList = potTypeList[i];
            item.GetComponent<PrivateTableItemController>().gameDetailsIdList = gameDetailsIdList[i];
            item.GetComponent<PrivateTableItemController>().totalRequestSentList = totalRequestSentList[i];
            item.GetComponent<PrivateTableItemController>().statusList = statusList[i];
            item.GetComponent<PrivateTableItemController>().joinPlayersList = joinPlayersList[i];

            // Called only after all fields are set, since it draws those fields as text.
            item.GetComponent<PrivateTableItemController>().AssignTextValuesToItem();
            // Registering the row lets the next ClearOldEntries destroy it.
            PrivateTableManagerScript.instance.PrivateTableEntryList.Add(item.GetComponent<PrivateTableItemController>());

        }
        PrivateTableConnectionResponse.instance.Loader.SetActive(false);
    }

    public void ClearOldEntries()
    {
        Debug.Log("ClearOldEntries");
        for (int i = 0; i < PrivateTableManagerScript.instance.PrivateTableEntryList.Count; i++)
        {
            // Destroy takes effect at the end of the frame, so the rows stay until then, but the
            // list below is cleared at once.
            Destroy(PrivateTableManagerScript.instance.PrivateTableEntryList[i].gameObject);
        }
        PrivateTableManagerScript.instance.PrivateTableEntryList.Clear(); // Important need to empty previous entry
    }
    
}
