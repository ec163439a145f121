/*
 * Fills a table of table invitations from parallel lists, where index i of every list describes
 * the same invitation. The static instance is set when this object is enabled, and InvitedTables
 * calls AssignInviteFriendsTableData through it each time it is enabled, so this component must be
 * enabled first. The template row doubles as the first row and is cloned for the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InvitedFriendsTable : MonoBehaviour {
	public static InvitedFriendsTable instance;
	public GameObject TableItem;
	public GameObject TableItemParent;
	/// <summary>
	/// These lists are read by shared index, so each must hold at least as many entries as
	/// TableNames or the row loop throws.
	/// </summary>
	public List<string> TableNames = new List<string>();
	public List<string> BlindList  = new List<string>();
	public List<string> BuyInList  = new List<string>();
	public List<string> GameType = new List<string>();
	public List<string> InvitedbyList = new List<string>();
	public List<string> MinPlayers = new List<string>();
	public List<string> MaxPlayers = new List<string>();
	public List<int> RequestIds = new List<int>();

	public List<int> TableStatus = new List<int>();
	public List<int> TableRequestStatus = new List<int>();

	// Use this for initialization
	void OnEnable () {
		instance = this;
		// The template stays hidden until data arrives, and stays hidden when there are no
		// requests.
		TableItem.SetActive(false);
	}
	void Start()
	{

	}
	public void AssignInviteFriendsTableData()
	{
		Debug.Log (" RequestIds.Count "+RequestIds.Count);
		Debug.Log ("TableItem is active : "+TableItem.activeSelf);
		// Rows cloned by an earlier run go first, so each opening lists every invitation once.
		foreach (Transform row in TableItemParent.transform) {
			if (row.gameObject != TableItem && row.GetComponent<InviteTableController>() != null) Destroy(row.gameObject);
		}
		if (RequestIds.Count<1) {
			return;
		}
		Debug.Log (" RequestIds.Count ");
		TableItem.SetActive(true);
		Debug.Log ("TableItem is active : "+TableItem.activeSelf);

		Debug.Log ("TableNames "+TableNames.Count+" , BlindList : "+BlindList.Count+
			" BuyInList : "+BuyInList.Count+" GameType : "+GameType.Count+" InvitedbyList : "+InvitedbyList.Count
			+" MinPlayers : "+MinPlayers.Count+" MaxPlayers :"+MaxPlayers.Count+" TableRequestStatus : "
			+TableRequestStatus.Count+" RequestIds : "+RequestIds.Count);
		// Row 0 reuses the template; for example, MinPlayers "2" and MaxPlayers "6" show as "2/6".
		TableItem.GetComponent<InviteTableController>().AssignValues(TableNames[0],BlindList[0],BuyInList[0],
			GameType[0],InvitedbyList[0],MinPlayers[0]+"/"+MaxPlayers[0],TableRequestStatus[0],RequestIds[0]);
		for (int i = 1; i < TableNames.Count; i++) {
			Debug.Log("iiii : "+i);
			GameObject CloneTableItem = Instantiate(TableItem);
			CloneTableItem.GetComponent<InviteTableController>().AssignValues(TableNames[i],BlindList[i],BuyInList[i],
				GameType[i],InvitedbyList[i],MinPlayers[i]+"/"+MaxPlayers[i],TableRequestStatus[i],RequestIds[i]);
			// Passing false keeps the clone's local layout under the parent instead of its world
			// position.
			CloneTableItem.transform.SetParent(TableItemParent.transform,false);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
