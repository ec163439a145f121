using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches between the tournament list and tournament info panels and shows toast messages. The
/// back action closes the info panel first if it is open, otherwise the tournament panel.
/// </summary>
public class TournamentScreenManager : MonoBehaviour
{
    public static TournamentScreenManager instance;
    public GameObject TournamentScreen;
    public GameObject TournamentInfoScreen;
    public GameObject ToastMessage;
    public Text ToastMessageText;
    public int SelectedTournamentId;

    void OnEnable()
    {
        instance = this;
        // Reset to -1 each time the object is enabled.
        SelectedTournamentId = -1;
    }

    //Called from Scene
    public void OnTournamentTableBackClick()
    {
        if (TournamentInfoScreen.activeSelf)
        {
            TournamentInfoScreen.SetActive(false);
        }
        else
        {
            TournamentScreen.SetActive(false);
        }
    }
    public void ShowToastMessage(string Message)
    {
        ToastMessageText.text = Message;
        // The prompt object must carry a ToastAnimator component.
        ToastMessage.GetComponent<ToastAnimator>().ShowToastAnimation();
    }
}
