using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one friend row in an invite list. SetData fills the texts, starts a profile picture load
/// that sets the image in a callback, and enables the toggle only when the friend can be invited.
/// </summary>
public class InvitableFriend : MonoBehaviour
{
    public int friendId;
    public string friendName;
    public Toggle toggle;
    [SerializeField] private GameObject blueBox;
    [SerializeField] private GameObject grayBox;
    [SerializeField] private Image profilePic;
    [SerializeField] private Text friendNameText;
    [SerializeField] private Text friendStatusText;

    public void SetData(int index, int userId, string userName, string onlineStatus, string picUrl, bool canInvite)
    {
        // Even rows turn on the blue box and odd rows the gray box, e.g. index 3 gets gray; the
        // other box is left unchanged.
        if (index % 2 == 0)
        {
            blueBox.SetActive(true);
        }
        else
        {
            grayBox.SetActive(true);
        }
        friendId = userId;
        friendName = userName;
        friendNameText.text = userName;
        friendStatusText.text = onlineStatus;
        ProfilePicManager.Instance.GetPicture(picUrl, sprite =>
        {
            profilePic.sprite = sprite;
        });
        toggle.interactable = canInvite;
    }
}
