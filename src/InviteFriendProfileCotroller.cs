/*
 * Fills another player's profile panel with game counts, money values, location, best hand and an
 * avatar that loads asynchronously. The add-friend button's label and interactable state come from
 * requestStatus, and the button's click listener is wired only once, however many profiles are
 * shown. A click sends the invite for the last assigned UserId and marks the button sent at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another player's profile at the table, filled from the UserHistory reply. The add-friend button
/// follows requestStatus (0 = request waiting, 1 = already friends, any other = can be added) and
/// sends a friend invite.
/// </summary>
public class InviteFriendProfileCotroller : MonoBehaviour
{
    public Text GamePlayText, GameWinText, BiggestWinText, SitAndGoText, RealMoneyText, GameMoneyText;
    public Text LocationText, BestWinningCardText;
    public Image ProfilePic;
    public Button AddFriendButton;
    public Text AddFriendButtonText;

    private int UserId;
    /// <summary>
    /// Stops each AssignValues call from adding another listener, which would send the invite
    /// several times per click.
    /// </summary>
    private bool buttonWired;

    public void AssignValues(int gamePlay, int gameWin, double biggestWin, int sitAndGo, double realMoney, double gameMoney,
        string location, string bestWinningCard, int userId, string avtar, int requestStatus)
    {
        GamePlayText.text = gamePlay.ToString();
        GameWinText.text = gameWin.ToString();
        // "F0" rounds to whole numbers, so 1234.6 shows as "1235".
        BiggestWinText.text = biggestWin.ToString("F0");
        SitAndGoText.text = sitAndGo.ToString();
        RealMoneyText.text = realMoney.ToString("F0");
        GameMoneyText.text = gameMoney.ToString("F0");
        LocationText.text = location;
        BestWinningCardText.text = bestWinningCard;
        // The one listener reads this field on click, so it always targets the profile assigned
        // most recently.
        UserId = userId;
        // The sprite can arrive after this method returns, and it comes straight away when the url
        // is empty.
        ProfilePicManager.Instance.GetPicture(avtar, sprite => ProfilePic.sprite = sprite);

        if (!buttonWired)
        {
            buttonWired = true;
            AddFriendButton.onClick.AddListener(OnClickAddFriend);
        }
        switch (requestStatus)
        {
            case 0:
                AddFriendButtonText.text = "Request Sent";
                AddFriendButton.interactable = false;
                break;
            case 1:
                AddFriendButtonText.text = "Friends";
                AddFriendButton.interactable = false;
                break;
            default:
                AddFriendButtonText.text = "Add Friend";
                AddFriendButton.interactable = true;
                break;
        }
    }

    public void OnClickAddFriend()
    {
        Debug.Log("InviteFriend : " + UserId);
        ConnectionAndResponseScript.instance.InviteFriend(UserId);
        // The button changes without waiting for any reply, so it matches the requestStatus 0
        // state right away.
        AddFriendButtonText.text = "Request Sent";
        AddFriendButton.interactable = false;
    }
}
