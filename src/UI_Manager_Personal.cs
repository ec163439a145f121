/*
 * Switches the personal profile screen between a personal tab and a game tab. Each click enables
 * one tab's highlight and content and disables the other's, and Start opens the personal tab.
 */
using UnityEngine;

public class UI_Manager_Personal : MonoBehaviour {

    public GameObject PersonalInfoBack, GameInfoBack,GamePanelInfo;
    public GameObject Content_Personal_Profile;
    // Use this for initialization
    void Start () {
        OnPersonalInfoButtonClick();
    }

    public void OnGameInfoButtonClick()
    {
        PersonalInfoBack.SetActive(false);
        GameInfoBack.SetActive(true);
        GamePanelInfo.SetActive(true);
        Content_Personal_Profile.SetActive(false);
    }

    public void OnPersonalInfoButtonClick()
    {
        PersonalInfoBack.SetActive(true);
        GameInfoBack.SetActive(false);
        Content_Personal_Profile.SetActive(true);
        GamePanelInfo.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
