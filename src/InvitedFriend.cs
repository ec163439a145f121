using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Shows one invited friend's name and level. Its cross button removes that friend from UserData's
/// name and ID lists and then destroys the row.
/// </summary>
public class InvitedFriend : MonoBehaviour
{   
    public Text PlayerName;
    public Text PlayerLevel;

    void Start()
    {
        
    }

    public void SetInvitedFriendsValue(string Name,string Level)
    {
        Debug.Log("Name : "+Name+" , Level : "+Level);
        PlayerName.text = Name;
        PlayerLevel.text = Level;       
    }

    void Update()
    {

    }


    //Called From Scene
    public void OnClickCrossButton()
    {
       // The index is taken before Remove, so the ID at the same position is removed; with
       // duplicate names only the first match goes. The name must be in the list.
       int index = UserData.NameOfSelectedFriend.IndexOf(PlayerName.text);
        UserData.NameOfSelectedFriend.Remove(PlayerName.text);
        UserData.IDOfSelectedFriend.RemoveAt(index);
        Debug.Log("UserData.IDOfSelectedFriend.Count " + UserData.IDOfSelectedFriend.Count);
        Destroy(gameObject);
        Debug.Log("UserData.NameOfSelectedFriend count : "+UserData.NameOfSelectedFriend.Count);
    }
}
