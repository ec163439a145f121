/*
 * Fetches the user's money balances from the footer-value web service and stores them in UserData.
 * The component is kept alive across scene loads.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class LoginGetDetails : MonoBehaviour {

	// Use this for initialization
	void OnEnable () 
	{
		DontDestroyOnLoad (gameObject);	
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This must be run with StartCoroutine, because it yields until the POST finishes. Only
	/// UserData is updated, so the footer shows the new values only once AssignFooter runs again.
	/// </summary>
	public IEnumerator GetUserDetail()
	{
		Debug.Log ("Check call");
		WWWForm form = new WWWForm ();
		form.AddField ("user_id", UserData.user_name);
		Debug.Log ("Url Hitted for Footer value : = " + ServiceURL.GetFooterValue);
		WWW FooterValueRequest = new WWW (ServiceURL.GetFooterValue, form);

		Debug.Log ("Sending Request for Footer Value");
		yield return FooterValueRequest;
		JSONNode FooterValueResponse = JSON.Parse (FooterValueRequest.text);

		Debug.Log ("FooterValueResponse : " + FooterValueRequest.text);
		FooterValueRequest.Dispose ();
		// An unparseable body ends the coroutine silently with no change.
		if (FooterValueResponse == null)
			yield break;
		
		int status = FooterValueResponse ["status"].AsInt;

		// Status 0 only logs the server message and status 1 copies udata's real_money and
		// game_money. Any other status changes nothing.
		if(status == 0)
		{
			var msg = FooterValueResponse["msg"].Value;

			Debug.Log("Response  MSg of Foter value : " + msg);
		}
		else if(status == 1)
		{
			JSONNode data = FooterValueResponse["udata"];
			UserData.real_money = data["real_money"].Value;
			UserData.virtual_money = data ["game_money"].Value;
		}
	}
}
