/*
 * Drives the footer bar and its settings and menu popups. Start sets the static instance, shows
 * the profile picture, money and level from UserData, and syncs the sound, vibration and
 * daily-bonus toggles with values saved in PlayerPrefs. The toggle handlers write those
 * PlayerPrefs keys back and swap the toggle sprite, and the daily-bonus toggle also subscribes to
 * or unsubscribes from the "global" Firebase messaging topic. NotificationInfo keeps the latest
 * friend-request arrays so the notification icon can later open the pending-request popup with
 * them.
 */
using _2dxFX_HIT_NOISE;
using Firebase.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System.Net;
using System.Net.Sockets;

public class FooterController : MonoBehaviour 
{
    public GameObject NotificationPopUp, DullBG;
	public static FooterController instance;
	public Image ProfilePic;
	public Text VirtualMoneyText, RealMoneyText;
	public Text UserLevel;
    public GameObject FriendRequestNotificationIcon;
    public Text NumberOfFriendRequest;
    
    int[] RequestIds, UserIds;
    string[] UserName;

    public MenuSetting menuSetting;
    
    #region MenuScreen
    [Header("Menu PopUp")]
    public GameObject MenuPopUp;
    #endregion

    #region Settings
    [Header("Setting PopUp")]
    public Text PlayerName;
    public InputField Proxy;
    public GameObject SettingPopUp;
    public Transform TagetPos;
    public Transform SourcePos;
    public Toggle SoundBtn, VibrationBtn, DailyBonusNotificationBtn;
    public Sprite onSprite, offSprite;
    #endregion

    private Interpolate.Position posAnim;

    public GameObject MyProfile, GameInfo;

    void Start () 
	{
		// The instance is set in Start, not Awake, so other scripts' Awake methods run before it
		// is assigned.
		instance = this;
		ProfilePic.sprite = UserData.PlayerProfilePic;
		AssignFooter (UserData.real_money);
        AssignSettingPopUpContent();
        InitializeButton();
    }

    private void InitializeButton()
    {
        // A missing key reads as 1, so sound, vibration and daily-bonus notifications start on;
        // the sound toggle is set only when an object named SoundHandler exists in the scene.
        if (PlayerPrefs.GetInt("SetSound", 1) == 0)
        {
            GameObject Soundhanlder = GameObject.Find("SoundHandler");
            if (Soundhanlder != null)
            {
                
                Soundhanlder.GetComponent<AudioSource>().enabled = false;
                SoundBtn.GetComponent<Toggle>().isOn = false;
            }
        }
        else
        {
            GameObject Soundhanlder = GameObject.Find("SoundHandler");
            if (Soundhanlder != null)
            {

                Soundhanlder.GetComponent<AudioSource>().enabled = true;
                SoundBtn.GetComponent<Toggle>().isOn = true;
            }
        }

        if (PlayerPrefs.GetInt("Vibration", 1) == 0)
        {
            VibrationBtn.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            VibrationBtn.GetComponent<Toggle>().isOn = true;
        }
        
        if (PlayerPrefs.GetInt("DailyBonusNotification", 1) == 0)
        {
            DailyBonusNotificationBtn.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            DailyBonusNotificationBtn.GetComponent<Toggle>().isOn = true;
        }

    }


    void AssignSettingPopUpContent()
    {
        PlayerName.text = UserData.user_name;
        // The Proxy input shows the device IP address as reported by Unity's legacy
        // Network.player.
        Proxy.text = Network.player.ipAddress;
    }

    // Returns the last address listed for this host
    string GetIPAddress()
    {
        IPHostEntry host;
        string hostName;
        hostName = Dns.GetHostName();
        host = Dns.GetHostEntry(hostName);
        IPAddress[] addresses = host.AddressList;
        // Throws an IndexOutOfRangeException when the host has no addresses.
        return addresses[addresses.Length-1].ToString();
    }

    /// <summary>
    /// Only the real-money amount is a parameter; virtual money and level are always re-read from
    /// UserData. For example, "12.50" shows as "$ 12.50".
    /// </summary>
    public void AssignFooter(string realMoney)
	{
		RealMoneyText.text = "$ "+realMoney;
		VirtualMoneyText.text = UserData.virtual_money;
        UserLevel.text = UserData.User_Level;
    }

    /// <summary>
    /// The arrays are stored by reference and later passed together to the pending-request popup.
    /// An empty requestIds hides the icon; otherwise the icon shows the request count.
    /// </summary>
    public void NotificationInfo(int[] requestIds, int[] userIds, string[] userName)
    {
        RequestIds = requestIds;
        UserIds = userIds;
        UserName = userName;

        if(requestIds.Length>0)
        {
            FriendRequestNotificationIcon.SetActive(true);
            NumberOfFriendRequest.text = requestIds.Length.ToString();
        }
        else
        {
            FriendRequestNotificationIcon.SetActive(false);
        }

    }

    public void UpdateNumberText()
    {
        // Counts down from the displayed number, not from RequestIds, so it must run only after
        // NotificationInfo has put a number in the text: "2" becomes "1", and "1" becomes "0" and
        // hides the icon.
        int num = int.Parse(NumberOfFriendRequest.text);
        num -= 1;
        NumberOfFriendRequest.text = num.ToString();
        if(num<1)
        {
            FriendRequestNotificationIcon.SetActive(false);
        }
    }


    #region OnClickButtons

    

    public void OnPlayerProfileClick()
    {
        // Open table menus are closed first; opening the profile also hides GameInfo, while a
        // second click only closes the profile.
        HoldEmTableConnectionResponse.instance.CloseTableMenus();
        if (MyProfile.activeSelf)
            MyProfile.SetActive(false);
        else
        {
            MyProfile.SetActive(true);
            GameInfo.SetActive(false);
        }
    }

	public void OnVirtualMoneyClick()
	{
		Debug.Log ("OnVirtualMoneyClick");
	}

	public void OnRealMoneyClick()
	{
		Debug.Log ("OnRealMoneyClick");
	}

	public void OnFriendsClick()
	{
		Debug.Log ("OnFriendsClick");
	}

	public void OnClickMenu()
	{
        // If CloseAnyMenuActive returns true, the click stops here and MenuPopUp is left as it is.
        if (menuSetting.CloseAnyMenuActive())
        {
            return;
        }
        if (MenuPopUp.activeSelf)
           MenuPopUp.SetActive(false);
        else
        {
            // Before the menu opens, table menus are closed and the landing screen's back button
            // is set up for the "MenuToGameMenu" case.
            HoldEmTableConnectionResponse.instance.CloseTableMenus();

            LandingScreenScript.instance.EnableBackButton("MenuToGameMenu");
            MenuPopUp.SetActive(true);
        }
          
     }

    public void OnClickFriendRequestNotification()
    {
        // Does nothing until NotificationInfo has supplied at least one request.
        if(RequestIds!=null && RequestIds.Length>0)
        {
            NotificationPopUp.SetActive(true);
            NotificationPopUp.GetComponent<PendingFriendRequestHandler>().AssignReuestInfo(RequestIds, UserIds, UserName);
        }
    }


    #endregion

    #region PopUpHideButtons

    public void OnClickHideBtnFriendRequestPopUp()
    {
        NotificationPopUp.SetActive(false);
    }
    
    #endregion

    #region Setting OnValue
    public void OnValueChangeOfSoundBtn()
    {
        // Exceptions are only logged, so a failure partway through can leave the AudioSource
        // changed while the SetSound preference stays unsaved.
        try
        {
            GameObject Soundhanlder = GameObject.Find("SoundHandler");
            if (Soundhanlder != null)
            {
                // The AudioSource's enabled flag follows the toggle and is read back to pick the
                // sprite and the saved SetSound value; without a SoundHandler nothing changes, not
                // even the sprite or the preference.
                Soundhanlder.GetComponent<AudioSource>().enabled = SoundBtn.GetComponent<Toggle>().isOn;
                if(Soundhanlder.GetComponent<AudioSource>().enabled)
                {
                    SoundBtn.GetComponentInChildren<Image>().sprite = onSprite;
                    PlayerPrefs.SetInt("SetSound", 1);
                }
                else
                {
                    SoundBtn.GetComponentInChildren<Image>().sprite = offSprite;
                    PlayerPrefs.SetInt("SetSound", 0);
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception : " + e.Message);
        }
    }

    public void OnValueChangeOfVibrationBtn()
    {
        try
        {
            // Saves 1 or 0 under Vibration to match the toggle, which InitializeButton reads back
            // on the next Start.
            if (VibrationBtn.GetComponent<Toggle>().isOn)
            {
                PlayerPrefs.SetInt("Vibration", 1);
                VibrationBtn.GetComponentInChildren<Image>().sprite = onSprite;
            }
            else
            {
                PlayerPrefs.SetInt("Vibration", 0);
                VibrationBtn.GetComponentInChildren<Image>().sprite = offSprite;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception : " + e.Message);
        }
    }

    public void OnValueChangeOfDailyBonusNotification()
    {
        try
        {
            if (DailyBonusNotificationBtn.GetComponent<Toggle>().isOn)
            {
                DailyBonusNotificationBtn.GetComponentInChildren<Image>().sprite = onSprite;
                PlayerPrefs.SetInt("DailyBonusNotification", 1);
                // Turning the toggle on subscribes to the "global" topic and turning it off
                // unsubscribes, keeping Firebase in step with the saved DailyBonusNotification
                // flag.
                FirebaseMessaging.Subscribe("global");
            }
            else
            {
                PlayerPrefs.SetInt("DailyBonusNotification", 0);
                DailyBonusNotificationBtn.GetComponentInChildren<Image>().sprite = offSprite;
                FirebaseMessaging.Unsubscribe("global");
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Exception : " + e.Message);
        }
    }
    #endregion

    /// <summary>
    /// Activates MenuPopUp, hands its transform and the two positions to Interpolate.Position with
    /// a 0.3 duration, waits the same 0.3 seconds, then sets visibility to visibleAfterTarget, so a
    /// slide with false hides the popup after the move.
    /// </summary>
    IEnumerator MenuAnnimation(Vector3 SourcePosition, Vector3 TargetPosition, bool visibleAfterTarget)
    {
        MenuPopUp.SetActive(true);
        posAnim = new Interpolate.Position(MenuPopUp.transform, SourcePosition, TargetPosition, 0.3f, false);
        yield return new WaitForSeconds(0.3f);
        MenuPopUp.SetActive(visibleAfterTarget);
    }
    
}
