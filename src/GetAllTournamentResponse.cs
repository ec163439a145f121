using UnityEngine;

/// <summary>
/// Turns the tournament arrays into TournamentTableListManager rows. The arrays are parallel and
/// indexed by tournament.
/// </summary>
public class GetAllTournamentResponse : MonoBehaviour {

    public static GetAllTournamentResponse instance;

    public bool DbResult;
    public int[] StartingChips;
    public int[] PrizePool;
    public int[] TournamentId;
    public int[] EntryFee;
    public int[] TotalEntries;
    public int[] ReBuyLimit;
    public int[] UserRegisterStatus;
    public int[] PlayStatus;
    public string[] TournamentEndDateTime;
    public string[] TournamentStatus;
    public string[] TournamentStartDateTime;
    public string[] TournamentName;
    public string[] GameName;
    public string[] PotType;
    public string[] RegStartDateTime;
    public string[] RegStopDateTime;

    void OnEnable()
    {
        instance = this;
        HoldEmTableConnectionResponse.OnGetAllTournamentsResponseAssign += OnValueAssign;
    }

    void OnDisable()
    {
        HoldEmTableConnectionResponse.OnGetAllTournamentsResponseAssign -= OnValueAssign;
    }

    void OnValueAssign()
    {
        Debug.Log("GetAllTournamentResponse Assigned SuccessFully");
        CreateTournamentItem();
    }

    public void CreateTournamentItem()
    {
        TournamentTableListManager listManager = TournamentTableListManager.instance;
        // Old rows go first so a refreshed list does not duplicate them.
        for (int i = 0; i < listManager.TournamentEntryList.Count; i++)
        {
            Destroy(listManager.TournamentEntryList[i].gameObject);
        }
        listManager.TournamentEntryList.Clear();
        for (int i = 0; i < TournamentId.Length; i++)
        {
            GameObject item = Instantiate(listManager.TournamentItemPrefab);
            item.transform.SetParent(listManager.ContentParent.transform, false);
            item.name = "TournamentItem" + (i + 1);
            item.GetComponent<TournamentItemController>().AssignValues(i);
            listManager.TournamentEntryList.Add(item.GetComponent<TournamentItemController>());
        }
        // The success path of the reply leaves the loader to this list.
        HoldEmTableConnectionResponse.instance.Loader.SetActive(false);
    }
}
