/*
 * Runs the get-chips panel with two tabs, buy chips and free chips; each tab switch flips the tab
 * sprites, the blue and W highlight objects and the visible content. The free-chips side offers
 * two link texts that can be copied to the clipboard. Inviting friends goes ahead only when the
 * clipboard holds one of those two texts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GetChipsPanel : MonoBehaviour 
{

	public Button BuyChips_Button , GetFreeChips_Button;
	public GameObject BuyChipsComponent , GetFreeChipsComponent;
	public GameObject Blue_BuyChips,  W_BuyChips,
					  Blue_GetFreeChips, W_GetFreeChips;
	public Sprite ActiveTab , InactiveTab;
	public Text First_URL, Scnd_URL;

    private string msg = "Text Copied";

    // Use this for initialization
    void Start () 
	{
		// Start runs once, so the panel opens on the buy tab the first time, and later reopenings
		// keep whichever tab was last chosen.
		OnClickBuyChipsButton ();
	}

	public void OnClickBackButton()
	{
		gameObject.SetActive (false);
	}

	public void OnClickBuyChipsButton()
	{
		BuyChipsComponent.SetActive (true);
		BuyChips_Button.GetComponent<Image>().sprite = ActiveTab;
		GetFreeChips_Button.GetComponent<Image>().sprite = InactiveTab;
		Blue_BuyChips.SetActive (true);
		W_BuyChips.SetActive (false);
		Blue_GetFreeChips.SetActive (false);
		W_GetFreeChips.SetActive (true);
		GetFreeChipsComponent.SetActive (false);
	}

	public void OnClickGetFreeChips()
	{
		BuyChipsComponent.SetActive (false);
		BuyChips_Button.GetComponent<Image>().sprite = InactiveTab;
		GetFreeChips_Button.GetComponent<Image>().sprite = ActiveTab;
		Blue_BuyChips.SetActive (false);
		W_BuyChips.SetActive (true);
		Blue_GetFreeChips.SetActive (true);
		W_GetFreeChips.SetActive (false);
		GetFreeChipsComponent.SetActive (true);
	}

	public void OnClick_First_Copy_Btn()
	{
            UniClipboard.SetText(First_URL.text);
            MessageManager.instance.ShowToastMessage(msg);
    }

	public void OnClick_Scnd_Copy_Btn()
	{
            UniClipboard.SetText(Scnd_URL.text);
            MessageManager.instance.ShowToastMessage(msg);
    }

	public void OnClickInviteFriends()
    {
		// The clipboard serves as the check that a link was copied. On a match, its text becomes
		// UserData.InvitationLink, the current scene is saved as LastLevel, and the InviteFriends
		// scene is loaded; otherwise a toast asks the user to copy a link.
		if (UniClipboard.GetText() == First_URL.text || UniClipboard.GetText() == Scnd_URL.text)
		{
			Debug.Log("OnClickInviteFriends Assign UniClipboard.GetText :: " + UniClipboard.GetText());
			UserData.InvitationLink = UniClipboard.GetText();
			UserData.LastLevel = Application.loadedLevelName;
			LandingScreenScript.instance.OnInviteFriendButtonClick();
			SceneManager.LoadScene("InviteFriends");
		}
		else
		{
			MessageManager.instance.ShowToastMessage("Please copy link mention below");
		}
    }

}
