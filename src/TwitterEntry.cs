/*
 * Shows one Twitter contact that can be invited. SetData stores the name, id and picture URL;
 * OnEnable loads the picture each time the row is enabled; and Invite sends one invitation through
 * TwitterLogin with InviteFriends' message. The invite callback locks the row and reports the sent
 * invite to InviteFriends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TwitterEntry : MonoBehaviour
{
    [SerializeField]
    private Button inviteButton;
    [SerializeField]
    private Image profilePic;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text buttonText;
    [SerializeField]
    private Toggle checkBox;
    private string twitterId;
    private string playerName;
    private string picUrl;
    private bool invited;

    public bool IsSelected
    {
        get
        {
            return checkBox.isOn;
        }
    }
    public void SetData(string name, string id, string picUrl)
    {
        playerName = name;
        this.picUrl = picUrl;
        nameText.text = name;
        twitterId = id;
    }

    private void OnEnable()
    {
        // SetData must run before the row is enabled, or the download starts with an earlier or
        // null URL.
        StartCoroutine(LoadPic(picUrl));
    }

    IEnumerator LoadPic(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Texture2D texture = www.texture;
        www.Dispose();
        // A Vector2.zero pivot puts the sprite's origin at its bottom-left corner.
        profilePic.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }

    public void Invite()
    {
        // The invited flag is set before the request is sent, so further clicks send nothing, even
        // while the loader is still showing.
        if (!invited)
        {
            invited = true;
            InviteFriends.Instance.loader.SetActive(true);
            Debug.Log("Twitter Message : " + InviteFriends.Instance.Message);
            TwitterLogin.Instance.InviteFriend(twitterId, InviteFriends.Instance.Message, InviteCallback);
        }
    }

    private void InviteCallback()
    {
        checkBox.isOn = false;
        checkBox.interactable = false;
        inviteButton.interactable = false;
        buttonText.text = "Invite Sent";
        InviteFriends.Instance.TwitterInviteSent(twitterId, playerName, picUrl);
        InviteFriends.Instance.loader.SetActive(false);
    }

}
