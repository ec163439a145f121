/*
 * Fills the landing screen footer with real money, virtual money and level, read from the shared
 * UserData fields. This happens each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LandingScreen_GetDetails : MonoBehaviour {

	public Text RealMoney;
	public Text VirtualMoney;
	public Text UserLevel;
	/// <summary>
	/// Set to the most recently enabled instance so other code can call AssignFooter again after
	/// UserData changes.
	/// </summary>
	public static LandingScreen_GetDetails mLandingScreen_GetDetails;

	// Use this for initialization
	void OnEnable () 
	{
		mLandingScreen_GetDetails = this;
		Debug.Log ("Update money , real_money : " + UserData.real_money + ",virtual_money : " + UserData.virtual_money);
		AssignFooter ();
	} 

	public void AssignFooter()
	{
		// Any exception, such as an unassigned Text reference, is only logged. Fields written
		// before the failure keep their new text.
		try
		{
			RealMoney.text = "$ " + UserData.real_money;
			VirtualMoney.text = UserData.virtual_money;
			UserLevel.text = UserData.User_Level;
		}
		catch(System.Exception e)
		{
			Debug.Log ("AssignFooter Exception : " + e.Message);
		}
	}

	void Start () 
	{
	}
	void Update () 
	{
		
	}
}
