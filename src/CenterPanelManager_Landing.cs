/*
 * Runs the landing screen's centre panel. Two tabs switch between a virtual-money view (Tab1) and
 * a real-money view (Tab2) by toggling matching backgrounds, chip displays and buttons. The other
 * click handlers either open popups held here or forward to LandingScreenScript's singleton. A tab
 * switch reloads news and both best-score lists and sets the static game money type only when the
 * loaded scene is LandingScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CenterPanelManager_Landing : MonoBehaviour 
{

	public Button Tab1, Tab2;
	public Sprite ActiveSprite;
	public Sprite InActiveSprite;
	public GameObject realMoneyChips,virtualMoneyChips,realMoneyButton,virtualMoneyButton,blueBG,redBG, buyChipsButton;
	public GameObject Tab1Content, Tab2Content, GetChipsPanel, DepositPopUp, CashOutPopUp;
	public int minRealMoney;
	public int minVirtualMoney;

	void Start () 
	{
		// Starting on Tab1 puts the panel in the virtual-money state before any click, so the
		// shown widgets and the money type agree from the start.
		OnTab1Click ();
	}

	public void OnTab1Click()
	{
		Tab1Content.SetActive (true);
		Tab2Content.SetActive (false);
        buyChipsButton.SetActive(true);
        realMoneyButton.SetActive(true);
        virtualMoneyButton.SetActive(false);
        redBG.SetActive(false);
        blueBG.SetActive(true);
        realMoneyChips.SetActive(false);
        virtualMoneyChips.SetActive(true);
        // Outside the scene named LandingScreen the tab only swaps widgets; inside it, news and
        // the week and day best scores are reloaded for "Virtual" and GameMoneytype becomes
        // "Virtual Money".
        if (Application.loadedLevelName == "LandingScreen")
        {
            LandingScreenScript.instance.AssignNews("Virtual");
            LandingScreenScript.instance.AssignBestWeekScore("Virtual");
            LandingScreenScript.instance.AssignBestDayScore("Virtual");
            LandingScreenScript.GameMoneytype = "Virtual Money";
            Debug.Log("LandingScreenScript.GameMoneytype " + LandingScreenScript.GameMoneytype);
        }
    }

	public void OnTab2Clickk()
    {
        // Mirrors OnTab1Click with every SetActive flag reversed, so a change to one tab's widget
        // set needs the matching change in the other.
        Tab1Content.SetActive (false);
		Tab2Content.SetActive (true);
        realMoneyButton.SetActive(false);
        virtualMoneyButton.SetActive(true);
        buyChipsButton.SetActive(false);
        redBG.SetActive(true);
        blueBG.SetActive(false);
        realMoneyChips.SetActive(true);
        virtualMoneyChips.SetActive(false);
        if (Application.loadedLevelName == "LandingScreen")
        {
            LandingScreenScript.instance.AssignNews("Real");
            LandingScreenScript.instance.AssignBestWeekScore("Real");
            LandingScreenScript.instance.AssignBestDayScore("Real");
            LandingScreenScript.GameMoneytype = "Real Money";
            Debug.Log("LandingScreenScript.GameMoneytype " + LandingScreenScript.GameMoneytype);
        }
    }

	public void OnHowToPlayClick()
	{
		Debug.Log ("OnHowToPlayClick");
	}

	public void OnPrivateTableClick()
    {
        Debug.Log ("OnPrivateTableClick");
		LandingScreenScript.instance.GoToPrivateTable ();
    }

	public void OnInviteFriendsClick()
    {
		Debug.Log ("OnInviteFriendsClick");
		LandingScreenScript.instance.OnInviteFriendButtonClick ();
    }

	public void OnGetChipsClick()
    {
        Debug.Log ("OnGetChipsClick");
        GetChipsPanel.SetActive(true);
    }

    public void OnPlayNowClick()
    {
        Debug.Log ("OnPlayNowClick");
        LandingScreenScript.instance.OnPlayNowClick ();
    }

    public void OnHoldEmTableClick()
    {
        Debug.Log("OnHoldEmTableClick");
		LandingScreenScript.instance.OnHoldemClick ();
    }

	public void OnTournamentClick()
	{
		Debug.Log ("OnTournamentClick");
		LandingScreenScript.instance.OnTournamentButtonClick ();
	}

	public void OnClickDepositBtn()
	{
		DepositPopUp.SetActive(true);
	}

	public void OnClickCashOutBtn()
	{
		CashOutPopUp.SetActive(true);
	}
}
