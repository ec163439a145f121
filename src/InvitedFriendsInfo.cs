/*
 * Fills and drives one friend row. SetFriendsValue stores the friend and request ids and picks
 * which request buttons show from the request status. The selection toggle adds the friend to, or
 * removes them from, UserData's shared selection lists within InviteFriends' limit. The accept,
 * remove and cancel handlers report to LandingScreenScript when its instance exists, or to
 * InviteFriends otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvitedFriendsInfo : MonoBehaviour
{
    public Text NameOfFriends;
    public Text FriendsLevel;
    public Image FrindsImage;
    public Toggle SelectionButton;
    int FriendsId;
    public GameObject AcceptRequestBtn, PendingRequestBtn,CancelRequestBtn,RemoveFriendBtn;
    int requestId;

    private void OnEnable()
    {
    }

    public void SetFriendsValue(string friendName, int friendId, int friendRequestStatus, string level,int requestId,int requestFrom)
    {
        Debug.Log("friendId : " + friendId + "\nFriendName : " + friendName + "\nFriendRequestStatus : " + friendRequestStatus);
        FriendsId = friendId;
        NameOfFriends.text = friendName;
        this.requestId = requestId;
        // Level "0" shows as "Lv.0", while any other value is shown exactly as passed.
        if (level == "0")
            FriendsLevel.text = "Lv." + "0";
        else
            FriendsLevel.text = level;

        // Status 0 is a pending request: the cancel button shows, and the pending button shows
        // only when requestFrom, compared as a string, differs from UserData.user_id. Any other
        // status shows only the remove button.
        if (friendRequestStatus==0)
        {
            if(requestFrom.ToString()==UserData.user_id)
            {
                PendingRequestBtn.SetActive(false);
            }
            else
            {
                PendingRequestBtn.SetActive(true);
            }
            CancelRequestBtn.SetActive(true);
            RemoveFriendBtn.SetActive(false);
        }
        else
        {
            PendingRequestBtn.SetActive(false);
            CancelRequestBtn.SetActive(false);
            RemoveFriendBtn.SetActive(true);
        }
    }

    public void OnClickSelectionCheck()
    {
        if (SelectionButton.isOn)
        {
            Debug.Log("NameOfFriends " + NameOfFriends.text + ", FriendsLevel " + FriendsLevel.text + " , FriendsId : " + FriendsId);
            UserData.NameOfSelectedFriend.Add(NameOfFriends.text);
            UserData.IDOfSelectedFriend.Add(FriendsId);
            Debug.Log("UserData.NameOfSelectedFriend.Count " + UserData.NameOfSelectedFriend.Count);
            Debug.Log("UserData.IDOfSelectedFriend.Count " + UserData.IDOfSelectedFriend.Count);
        }
        else
        {
            Debug.Log("NameOfFriends " + NameOfFriends.text + ", FriendsLevel " + FriendsLevel.text + " , FriendsId : " + FriendsId);
            UserData.NameOfSelectedFriend.Remove(NameOfFriends.text);
            UserData.IDOfSelectedFriend.Remove(FriendsId);
            Debug.Log("UserData.NameOfSelectedFriend.Count " + UserData.NameOfSelectedFriend.Count);
            Debug.Log("UserData.IDOfSelectedFriend.Count " + UserData.IDOfSelectedFriend.Count);
        }
        try
        {
            // The friend is added before the limit check, so when the count now exceeds
            // MaxPlayerForSelection the pair is removed again and the toggle is turned off; with a
            // limit of 5, the sixth selection is undone. An exception here, such as a missing
            // InviteFriends instance, is only logged.
            if (UserData.NameOfSelectedFriend.Count > InviteFriends.Instance.MaxPlayerForSelection)
            {
                InviteFriends.Instance.ShowSelectionLimitPopUp();
                SelectionButton.isOn = false;
                UserData.NameOfSelectedFriend.Remove(NameOfFriends.text);
                UserData.IDOfSelectedFriend.Remove(FriendsId);
            }
        }
        catch (Exception e)
        {
            Debug.Log("Ex " + e.Message);
        }
    }

    public void ShowRemoveConfirmation()
    {
        // Routes to LandingScreenScript whenever its static instance is set; otherwise
        // InviteFriends.Instance must exist.
        if (LandingScreenScript.instance != null)
            LandingScreenScript.instance.OpenRemoveFriendConfirmation(this);
        else
            InviteFriends.Instance.OpenRemoveFriendConfirmation(this);
    }

    public void OnClickAcceptFriend()
    {
        // Status code 1 accepts a request, while both removing a friend and cancelling a request
        // send 2.
        if (LandingScreenScript.instance != null)
        {
            LandingScreenScript.instance.UpdateFriend(FriendsId, requestId, 1);
        }
        else
        {
            InviteFriends.Instance.UpdateFriend(FriendsId, requestId, 1);
        }
    }

    public void OnClickRemoveFriend()
    {
        if (LandingScreenScript.instance != null)
        {
            LandingScreenScript.instance.UpdateFriend(FriendsId, requestId, 2);
        }
        else
        {
            InviteFriends.Instance.UpdateFriend(FriendsId, requestId, 2);
        }
    }

    public void OnClickCancelRequest()
    {
        if (LandingScreenScript.instance != null)
        {
            LandingScreenScript.instance.UpdateFriend(FriendsId, requestId, 2);
        }
        else
        {
            InviteFriends.Instance.UpdateFriend(FriendsId, requestId, 2);
        }
    }
}
