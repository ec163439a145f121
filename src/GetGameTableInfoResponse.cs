/*
 * Builds one list row per cash table whenever HoldEmTableConnectionResponse raises
 * OnGetGameTableInfoResponseAssign, reading the public arrays field by field at the same index.
 * The subscription lasts only while this component is enabled, and each rebuild first destroys the
 * rows it made before, so the list never stacks up. Each row's button keeps its own table index
 * and passes that table's name and MaxPlayers back to HoldEmTableConnectionResponse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the cash-table arrays into list rows. The arrays are parallel and indexed by table.
/// A row prefab holds five Text children (name, game type, blinds, buy-in, players) and a Button.
/// </summary>
public class GetGameTableInfoResponse : MonoBehaviour {

    public static GetGameTableInfoResponse instance;

    public string[] TableName_Items;
    public string[] BuyIn;
    public string[] Game_type_name;
    public string[] Blinds;
    public int[] JoinPlayers;
    public int[] MinPlayers;
    public int[] MaxPlayers;
    public int[] SmallBlind;
    public int[] BigBlind;
    public float[] GameTableId;

    public GameObject TableItemPrefab;
    public GameObject ContentParent;
    public List<GameObject> TableEntryList = new List<GameObject>();

    void OnEnable()
    {
        instance = this;
        // The handler is removed again in OnDisable, so enabling the component again never leaves
        // two handlers on the event.
        HoldEmTableConnectionResponse.OnGetGameTableInfoResponseAssign += OnValueAssign;
    }

    void OnDisable()
    {
        HoldEmTableConnectionResponse.OnGetGameTableInfoResponseAssign -= OnValueAssign;
    }

    void OnValueAssign()
    {
        Debug.Log("GetGameTableInfoResponse Assigned SuccessFully");
        CreateTableItem();
    }

    public void CreateTableItem()
    {
        // Clearing comes before the null check, so a reply with no table names leaves an empty
        // list rather than stale rows.
        ClearOldEntries();
        if (TableName_Items == null)
        {
            Debug.Log("TableName_Items is NULL");
            return;
        }
        // TableName_Items sets the row count, so every other array read here must hold at least
        // that many entries.
        for (int i = 0; i < TableName_Items.Length; i++)
        {
            GameObject item = Instantiate(TableItemPrefab);
            // Passing false keeps the prefab's local layout, so the content parent's layout places
            // the row.
            item.transform.SetParent(ContentParent.transform, false);
            item.name = "HoldEmTable" + (i + 1);
            item.transform.GetChild(0).GetComponent<Text>().text = TableName_Items[i];
            item.transform.GetChild(1).GetComponent<Text>().text = Game_type_name[i];
            item.transform.GetChild(2).GetComponent<Text>().text = Blinds[i];
            item.transform.GetChild(3).GetComponent<Text>().text = BuyIn[i];
            // For example, 3 joined players at a table of 9 shows as "3/9".
            item.transform.GetChild(4).GetComponent<Text>().text = JoinPlayers[i] + "/" + MaxPlayers[i];
            // The loop variable is copied so that each listener keeps its own row's index rather
            // than the value the loop ends with.
            int index = i;
            // The true argument also finds a Button on an inactive child.
            item.GetComponentInChildren<Button>(true).onClick.AddListener(() => OnTableItemClick(index));
            TableEntryList.Add(item);
        }
    }

    /// <summary>
    /// A row's tap: joins that table, seating as many players as the table holds.
    /// </summary>
    public void OnTableItemClick(int index)
    {
        Debug.Log("OnTableItemClick " + TableName_Items[index] + " , GameTableId : " + GameTableId[index] + " , MaxPlayers : " + MaxPlayers[index]);
        HoldEmTableConnectionResponse.instance.OnTableItemClick(TableName_Items[index], MaxPlayers[index]);
    }

    public void ClearOldEntries()
    {
        for (int i = 0; i < TableEntryList.Count; i++)
        {
            Destroy(TableEntryList[i]);
        }
        TableEntryList.Clear();
    }
}
