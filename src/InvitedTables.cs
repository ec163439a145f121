using UnityEngine;

public class InvitedTables : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		Debug.Log ("InvitedTables OnEnable");
		// Needs InvitedFriendsTable enabled earlier so its instance is set.
		InvitedFriendsTable.instance.AssignInviteFriendsTableData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
