using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the tournament list. Its Button is disabled on tap until the tournament details
/// arrive (TournamentTableListManager.EnableAllItemButton).
/// </summary>
public class TournamentItemController : MonoBehaviour
{
    public int TournamentId;
    public string TournamentStatus;
    public Text NameText, PotTypeText, ReBuyText, PlayersText, RegStatusText, TourStatusText, FeeText, StartChipsText, PrizeText, StatusText;
    public GameObject RegisteredMark;

    /// <summary>
    /// Reads entry index of every GetAllTournamentResponse array.
    /// </summary>
    public void AssignValues(int index)
    {
        GetAllTournamentResponse data = GetAllTournamentResponse.instance;
        TournamentId = data.TournamentId[index];
        TournamentStatus = data.TournamentStatus[index];
        NameText.text = data.TournamentName[index];
        PotTypeText.text = data.PotType[index];
        ReBuyText.text = data.ReBuyLimit[index].ToString();
        PlayersText.text = data.TotalEntries[index].ToString();
        RegStatusText.text = data.RegStartDateTime[index] + " - " + data.RegStopDateTime[index];
        TourStatusText.text = data.TournamentStartDateTime[index] + " - " + data.TournamentEndDateTime[index];
        FeeText.text = data.EntryFee[index].ToString();
        StartChipsText.text = data.StartingChips[index].ToString();
        PrizeText.text = data.PrizePool[index].ToString();
        StatusText.text = TournamentStatus;
        // 1 means the player is registered for this tournament.
        RegisteredMark.SetActive(data.UserRegisterStatus[index] == 1);
    }

    //Called From Scene
    public void OnItemClick()
    {
        Debug.Log("OnItemClick TournamentId : " + TournamentId);
        GetComponent<Button>().interactable = false;
        TournamentScreenManager.instance.SelectedTournamentId = TournamentId;
        HoldEmTableConnectionResponse.instance.OnTournamentItemClick(TournamentId);
    }
}
