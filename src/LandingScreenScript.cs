using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The lobby screen: news and best scores for the chosen money type, the buttons that open the
/// cash-table, tournament and private-table panels, the friend actions of the lobby's friend list,
/// and the way out to other scenes (through the lobby connection's logout).
/// </summary>
public class LandingScreenScript : MonoBehaviour
{
    public static LandingScreenScript instance;
    public static string GameMoneytype = "Virtual Money";
    // The lobby room, joined again by the lobby-zone screens (the profile).
    public static string TableName;

    public string RoomToJoin;
    public string ZoneName;
    public string NavigateToScene = string.Empty;

    [Header("Panels")]
    public GameObject ProfilePanel;
    public GameObject MenuPanel;
    public GameObject InviteFriendsPanel;
    public GameObject PrivateTablePanel;
    public GameObject BackButton;

    [Header("News And Best Scores")]
    public Text NewsHeaderText;
    public GameObject FullNewsPanel;
    public AssignScoreComponent[] BestWeekScores;
    public AssignScoreComponent[] BestDayScores;

    string NewsURL = "getnews";
    string BestScoreURL = "getbestscore";
    string newsImageURL, newsHeader, newsText;
    InvitedFriendsInfo friendToRemove;

    void OnEnable()
    {
        instance = this;
        TableName = ZoneAndNavigationManager._LandingRoomName;
        RoomToJoin = ZoneAndNavigationManager._LandingRoomName;
        // Cash tables are played in the lobby zone; a tournament or private table sets its own
        // zone before leaving.
        ZoneName = ZoneAndNavigationManager._LandingZoneName;
        ZoneAndNavigationManager._GamePlayZone = ZoneName;
    }

    #region News And Best Scores
    /// <summary>
    /// moneyType is "Virtual" or "Real" (CenterPanelManager_Landing's tabs).
    /// </summary>
    public void AssignNews(string moneyType)
    {
        StartCoroutine(GetNews(moneyType));
    }

    IEnumerator GetNews(string moneyType)
    {
        WWWForm form = new WWWForm();
        form.AddField("money_type", moneyType);
        Debug.Log("Sending Request for News : " + ServiceURL.BaseURL + NewsURL);
        WWW newsRequest = new WWW(ServiceURL.BaseURL + NewsURL, form);
        yield return newsRequest;
        Debug.Log("Response of News " + newsRequest.text);
        if (!string.IsNullOrEmpty(newsRequest.text))
        {
            JSONNode newsResponse = JSON.Parse(newsRequest.text);
            if (newsResponse["status"].AsInt == 1)
            {
                // The lobby shows the latest headline; its full text opens on a tap.
                foreach (var item in newsResponse["news"].AsArray.Childs)
                {
                    newsImageURL = item["image"].Value;
                    newsHeader = item["title"].Value;
                    newsText = item["description"].Value;
                    NewsHeaderText.text = newsHeader;
                    break;
                }
            }
            else
            {
                Debug.Log("Getting error in News :::: " + newsResponse["msg"].Value);
            }
        }
    }

    //Called From Scene
    public void OnNewsClick()
    {
        FullNewsPanel.SetActive(true);
        FullNews.instance.AssignFullNewsText(newsImageURL, newsHeader, newsText);
    }

    public void AssignBestWeekScore(string moneyType)
    {
        StartCoroutine(GetBestScores(moneyType, "week"));
    }

    public void AssignBestDayScore(string moneyType)
    {
        StartCoroutine(GetBestScores(moneyType, "day"));
    }

    IEnumerator GetBestScores(string moneyType, string scoreType)
    {
        WWWForm form = new WWWForm();
        form.AddField("money_type", moneyType);
        form.AddField("score_type", scoreType);
        Debug.Log("Sending Request for BestScore " + scoreType + " : " + ServiceURL.BaseURL + BestScoreURL);
        WWW scoreRequest = new WWW(ServiceURL.BaseURL + BestScoreURL, form);
        yield return scoreRequest;
        Debug.Log("Response of BestScore " + scoreType + " " + scoreRequest.text);
        if (!string.IsNullOrEmpty(scoreRequest.text))
        {
            JSONNode scoreResponse = JSON.Parse(scoreRequest.text);
            if (scoreResponse["status"].AsInt == 1)
            {
                bool week = scoreType == "week";
                List<string> names = week ? BestScores.instance.User_Name_W : BestScores.instance.User_Name_D;
                List<string> levelNames = week ? BestScores.instance.User_Level_Name_W : BestScores.instance.User_Level_Name_D;
                List<string> levelImages = week ? BestScores.instance.User_Level_Image_W : BestScores.instance.User_Level_Image_D;
                List<string> profileImages = week ? BestScores.instance.User_Profile_Image_W : BestScores.instance.User_Profile_Imag_D;
                names.Clear();
                levelNames.Clear();
                levelImages.Clear();
                profileImages.Clear();
                foreach (var item in scoreResponse["best_scores"].AsArray.Childs)
                {
                    names.Add(item["user_name"].Value);
                    levelNames.Add(item["level_name"].Value);
                    levelImages.Add(item["level_image"].Value);
                    profileImages.Add(item["profile_image"].Value);
                }
                AssignScoreComponent[] components = week ? BestWeekScores : BestDayScores;
                for (int i = 0; i < components.Length; i++)
                {
                    // Slots beyond the list are hidden.
                    components[i].gameObject.SetActive(i < names.Count);
                    if (i < names.Count)
                    {
                        components[i].AssignComponent(profileImages[i], names[i], levelNames[i]);
                        ProfilePicManager.Instance.GetPicture(profileImages[i], components[i].AssgnImage);
                    }
                }
            }
            else
            {
                Debug.Log("Getting error in BestScore :::: " + scoreResponse["msg"].Value);
            }
        }
    }
    #endregion

    #region Navigation
    public void GoToPrivateTable()
    {
        HoldEmTableConnectionResponse.instance.CloseTableMenus();
        PrivateTablePanel.SetActive(true);
        PrivateTableConnectionResponse.instance.SendGetAllPrivateTablesRequest();
    }

    /// <summary>
    /// Leaves for the InviteFriends scene on the lobby session, as the private-table form does: that
    /// scene asks for the friend list in the lobby room and logs out on its way back to
    /// UserData.LastLevel.
    /// </summary>
    public void OnInviteFriendButtonClick()
    {
        UserData.LastLevel = Application.loadedLevelName;
        NavigateToScene = "InviteFriends";
        SceneManager.LoadScene(NavigateToScene);
    }

    /// <summary>
    /// Leaves for the Personal_profile scene through the lobby's logout; the profile logs in again
    /// and comes back to UserData.LastLevel.
    /// </summary>
    //Called From Scene : Edit of the profile panel
    public void OnEditProfileClick()
    {
        UserData.LastLevel = Application.loadedLevelName;
        NavigateToScene = "Personal_profile";
        HoldEmTableConnectionResponse.instance.NavigateToScene = NavigateToScene;
        HoldEmTableConnectionResponse.instance.SendLogoutRequest();
    }

    /// <summary>
    /// Seats the player at the first cash table of the current list with a free seat.
    /// </summary>
    public void OnPlayNowClick()
    {
        GetGameTableInfoResponse tables = GetGameTableInfoResponse.instance;
        if (tables.TableName_Items != null)
        {
            for (int i = 0; i < tables.TableName_Items.Length; i++)
            {
                if (tables.JoinPlayers[i] < tables.MaxPlayers[i])
                {
                    tables.OnTableItemClick(i);
                    return;
                }
            }
        }
        MessageManager.instance.ShowToastMessage("No table available");
    }

    /// <summary>
    /// The cash-table panel opens when the table list arrives.
    /// </summary>
    public void OnHoldemClick()
    {
        HoldEmTableConnectionResponse.instance.CloseTableMenus();
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }

    public void OnTournamentButtonClick()
    {
        HoldEmTableConnectionResponse.instance.CloseTableMenus();
        HoldEmTableConnectionResponse.instance.tournamentPanel.SetActive(true);
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }

    public void EnableBackButton(string openedFrom)
    {
        Debug.Log("EnableBackButton " + openedFrom);
        BackButton.SetActive(true);
    }

    //Called From Scene
    public void OnBackButtonClick()
    {
        HoldEmTableConnectionResponse.instance.CloseTableMenus();
        BackButton.SetActive(false);
    }

    public void CheckInternetConnection()
    {
        try
        {
            InternetConnection.Instance.CheckAvailability((available) =>
            {
                if (!available)
                {
                    MessageManager.instance.ShowToastMessage("Please check your internet connection");
                }
            });
        }
        catch (System.Exception e)
        {
            Debug.Log("CheckInternetConnection Exception : " + e.Message);
        }
    }

    public void CloseProfile()
    {
        ProfilePanel.SetActive(false);
    }

    public void CloseMenu()
    {
        MenuPanel.SetActive(false);
        BackButton.SetActive(false);
    }

    public void CloseInviteFriendsPanel()
    {
        InviteFriendsPanel.SetActive(false);
    }
    #endregion

    #region Friends
    public void OpenRemoveFriendConfirmation(InvitedFriendsInfo friend)
    {
        friendToRemove = friend;
        HoldEmTableConnectionResponse.instance.ConfromationPopUp("Do you want to remove " + friend.NameOfFriends.text + " from your friends?");
    }

    //Called From Scene : Yes of the confirmation popup
    public void OnClickRemoveFriendYes()
    {
        HoldEmTableConnectionResponse.instance.ConfirmPopUp.SetActive(false);
        // The row sends UpdateFriend(friendId, requestId, 2) with its own ids.
        friendToRemove.OnClickRemoveFriend();
        Destroy(friendToRemove.gameObject);
    }

    //Called From Scene : No of the confirmation popup
    public void OnClickRemoveFriendNo()
    {
        HoldEmTableConnectionResponse.instance.ConfirmPopUp.SetActive(false);
    }

    /// <summary>
    /// status 1 accepts a request, 2 removes a friend or cancels a request.
    /// </summary>
    public void UpdateFriend(int friendId, int requestId, int status)
    {
        Debug.Log("UpdateFriend friendId : " + friendId + " , requestId : " + requestId + " , status : " + status);
        HoldEmTableConnectionResponse.instance.AcceptOrRejectRequest(requestId, status);
    }
    #endregion
}
