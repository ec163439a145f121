using UnityEngine;

/// <summary>
/// Result of a tournament register/unregister request. The message arrives already turned into
/// display text; the list is asked for again by the sender after this handler.
/// </summary>
public class RegisterUnregisterResponse : MonoBehaviour {

    public static RegisterUnregisterResponse instance;

    public string dbResult;
    public string registerationMessage;
    public string tournament_registration_ID;
    public string user_details_id;
    public int status;

    void OnEnable()
    {
        instance = this;
        HoldEmTableConnectionResponse.OnRegisterUnregisterTournamentResponseAssign += OnValueAssign;
    }

    void OnDisable()
    {
        HoldEmTableConnectionResponse.OnRegisterUnregisterTournamentResponseAssign -= OnValueAssign;
    }

    void OnValueAssign()
    {
        Debug.Log("RegisterUnregisterResponse dbResult : " + dbResult + " , status : " + status + " , message : " + registerationMessage
            + " , tournament_registration_ID : " + tournament_registration_ID + " , user_details_id : " + user_details_id);
        TournamentScreenManager.instance.ShowToastMessage(registerationMessage);
    }
}
