using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// The InviteFriends scene: the player's friends and friend requests (ticked friends are kept in
/// UserData for the private-table form), the friends that can be invited, and Twitter contacts to
/// send the invitation link to. The lists come from the GetFriendList extension, sent on the shared
/// connection, which is still in the lobby room when this scene opens. Back logs out and returns
/// to the scene that opened this one (UserData.LastLevel).
/// </summary>
public class InviteFriends : MonoBehaviour
{
    public static InviteFriends Instance;

    public const string GET_FRIEND_LIST = "GetFriendList";

    public int MaxPlayerForSelection = 5;
    public GameObject loader;
    public string Message;

    public GameObject FriendPrefab;
    public GameObject FriendsParent;
    public GameObject InvitableFriendPrefab;
    public GameObject InvitableFriendsParent;
    public GameObject TwitterEntryPrefab;
    public GameObject TwitterParent;

    public GameObject SelectionLimitPopUp;
    public GameObject RemoveFriendPopUp;
    public Text RemoveFriendText;

    SmartFox smartFox;
    string backScene;
    InvitedFriendsInfo friendToRemove;
    List<GameObject> rows = new List<GameObject>();

    void OnEnable()
    {
        Instance = this;
        backScene = UserData.LastLevel;
        Message = "Come and play poker with me! " + UserData.InvitationLink;
        // TwitterEntry loads its picture in OnEnable, so its rows are made from a hidden template
        // and shown after SetData.
        TwitterEntryPrefab.SetActive(false);
        smartFox = SmartFoxConnection.Connection;
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        smartFox.AddEventListener(SFSEvent.LOGOUT, OnLogOut);
    }

    void OnDisable()
    {
        smartFox.RemoveAllEventListeners();
    }

    void Start()
    {
        SendGetFriendListRequest();
    }

    void Update()
    {
        smartFox.ProcessEvents();
    }

    void SendGetFriendListRequest()
    {
        loader.SetActive(true);
        ISFSObject dataObject = new SFSObject();
        dataObject.PutInt("userId", int.Parse(UserData.user_id));
        Debug.Log("Request for GetFriendList " + dataObject.GetDump());
        smartFox.Send(new ExtensionRequest(GET_FRIEND_LIST, dataObject, smartFox.LastJoinedRoom));
    }

    void OnExtensionResponse(BaseEvent e)
    {
        ISFSObject dataObject = (SFSObject)e.Params["params"];
        string cmd = (string)e.Params["cmd"];
        Debug.Log("Response of " + cmd + " " + dataObject.GetDump());

        switch (cmd)
        {
            case GET_FRIEND_LIST:
                AssignFriends(dataObject);
                break;
        }
    }

    /// <summary>
    /// The friend arrays are parallel, one entry per friend or request; the Twitter arrays may be
    /// missing.
    /// </summary>
    void AssignFriends(ISFSObject dataObject)
    {
        // Old rows go first so a refreshed list does not duplicate them.
        for (int i = 0; i < rows.Count; i++)
        {
            Destroy(rows[i]);
        }
        rows.Clear();

        int[] userIds = dataObject.GetIntArray("userIds");
        string[] userNames = dataObject.GetUtfStringArray("userNames");
        string[] levels = dataObject.GetUtfStringArray("levels");
        int[] requestStatus = dataObject.GetIntArray("requestStatus");
        int[] requestIds = dataObject.GetIntArray("requestIds");
        int[] requestFrom = dataObject.GetIntArray("requestFrom");
        string[] onlineStatus = dataObject.GetUtfStringArray("onlineStatus");
        string[] picUrls = dataObject.GetUtfStringArray("picUrls");
        for (int i = 0; userIds != null && i < userIds.Length; i++)
        {
            GameObject friend = Instantiate(FriendPrefab);
            friend.transform.SetParent(FriendsParent.transform, false);
            rows.Add(friend);
            InvitedFriendsInfo info = friend.GetComponent<InvitedFriendsInfo>();
            info.SetFriendsValue(userNames[i], userIds[i], requestStatus[i], levels[i], requestIds[i], requestFrom[i]);
            if (UserData.IDOfSelectedFriend.Contains(userIds[i]))
            {
                // Friends picked on an earlier visit show ticked. The tick adds them again through
                // OnClickSelectionCheck, so they are taken out first.
                UserData.NameOfSelectedFriend.Remove(userNames[i]);
                UserData.IDOfSelectedFriend.Remove(userIds[i]);
                info.SelectionButton.isOn = true;
            }

            GameObject invitable = Instantiate(InvitableFriendPrefab);
            invitable.transform.SetParent(InvitableFriendsParent.transform, false);
            rows.Add(invitable);
            // An unanswered request (status 0) is not a friend yet and cannot be invited.
            invitable.GetComponent<InvitableFriend>().SetData(i, userIds[i], userNames[i], onlineStatus[i], picUrls[i], requestStatus[i] != 0);
        }

        string[] twitterIds = dataObject.GetUtfStringArray("twitterIds");
        string[] twitterNames = dataObject.GetUtfStringArray("twitterNames");
        string[] twitterPicUrls = dataObject.GetUtfStringArray("twitterPicUrls");
        for (int i = 0; twitterIds != null && i < twitterIds.Length; i++)
        {
            GameObject entry = Instantiate(TwitterEntryPrefab);
            entry.GetComponent<TwitterEntry>().SetData(twitterNames[i], twitterIds[i], twitterPicUrls[i]);
            entry.transform.SetParent(TwitterParent.transform, false);
            entry.SetActive(true);
            rows.Add(entry);
        }
        loader.SetActive(false);
    }

    public void ShowSelectionLimitPopUp()
    {
        SelectionLimitPopUp.SetActive(true);
    }

    public void OpenRemoveFriendConfirmation(InvitedFriendsInfo friend)
    {
        friendToRemove = friend;
        RemoveFriendText.text = "Remove " + friend.NameOfFriends.text + " from your friends?";
        RemoveFriendPopUp.SetActive(true);
    }

    //Called From Scene
    public void OnClickConfirmRemove()
    {
        RemoveFriendPopUp.SetActive(false);
        friendToRemove.OnClickRemoveFriend();
    }

    //Called From Scene
    public void OnClickClosePopUp()
    {
        SelectionLimitPopUp.SetActive(false);
        RemoveFriendPopUp.SetActive(false);
    }

    /// <summary>
    /// Status 1 accepts a request; 2 removes a friend or cancels a request, and a removed friend
    /// leaves the selection too. The list is asked for again after the change.
    /// </summary>
    public void UpdateFriend(int friendId, int requestId, int status)
    {
        if (status == 2 && UserData.IDOfSelectedFriend.Contains(friendId))
        {
            UserData.NameOfSelectedFriend.RemoveAt(UserData.IDOfSelectedFriend.IndexOf(friendId));
            UserData.IDOfSelectedFriend.Remove(friendId);
        }
        ISFSObject dataObject = new SFSObject();
        dataObject.PutInt("requestId", requestId);
        dataObject.PutInt("requestStatus", status);
        Debug.Log("Request for AcceptOrRejectRequest " + dataObject.GetDump());
        smartFox.Send(new ExtensionRequest("AcceptOrRejectRequest", dataObject, smartFox.LastJoinedRoom));
        SendGetFriendListRequest();
    }

    public void TwitterInviteSent(string id, string name, string picUrl)
    {
        Debug.Log("TwitterInviteSent id : " + id + " , name : " + name + " , picUrl : " + picUrl);
        MessageManager.instance.ShowToastMessage("Invitation sent to " + name);
    }

    //Called From Scene
    public void OnClickBack()
    {
        // The private-table form sees LastLevel "InviteFriends" and shows the ticked friends.
        UserData.LastLevel = Application.loadedLevelName;
        if (string.IsNullOrEmpty(smartFox.CurrentZone))
        {
            SceneManager.LoadScene(backScene);
        }
        else
        {
            smartFox.Send(new LogoutRequest());
        }
    }

    void OnLogOut(BaseEvent e)
    {
        Debug.Log("Succesfully logout ");
        smartFox.RemoveAllEventListeners();
        SceneManager.LoadScene(backScene);
    }
}
