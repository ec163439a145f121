using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the tournament list's sort settings and the ten column-header sort icons. Clicking a
/// header turns every icon off, lights that header, sets SortField and asks for the tournament list
/// again. AssignDefault runs on every enable, so sorting goes back to tournament name, ascending,
/// with real money. No handler here changes SortKey, so it stays "ASC" after any header click.
/// </summary>
public class TournamenttRequestParameters : MonoBehaviour {

    public static TournamenttRequestParameters instance;
   
    public Image NameSortImage;
    public Image PotSortImage;
    public Image ReBuySortImage;
    public Image PlayerRegisteredSortImage;
    public Image RegStatusSortImage;
    public Image TourStatusSortImage;
    public Image FeeSortImage;
    public Image StartChipsSortImage;
    public Image PrizeSortImage;
    public Image StatusSortImage;
    public Sprite sortOnSprite;
    public Sprite sortOffSprite;
    /// <summary>
    /// SortField holds the server field name set by the last header clicked.
    /// </summary>
    public string SortField;
    public string SortKey;
    public string MoneyType;
   
    void OnEnable()
    {
        instance = this;
        AssignDefault();
    }
    void SetAllSortOff()
    {
        NameSortImage.sprite = sortOffSprite;
        PotSortImage.sprite = sortOffSprite;
        ReBuySortImage.sprite = sortOffSprite;
        PlayerRegisteredSortImage.sprite = sortOffSprite;
        RegStatusSortImage.sprite = sortOffSprite;
        TourStatusSortImage.sprite = sortOffSprite;
        FeeSortImage.sprite = sortOffSprite;
        StartChipsSortImage.sprite = sortOffSprite;
        PrizeSortImage.sprite = sortOffSprite;
        StatusSortImage.sprite = sortOffSprite;
    }
    public void AssignDefault()
    {
        SetAllSortOff();
        Debug.Log("AssignDefault Real Money , tournament_name ,ASC");
        NameSortImage.sprite = sortOnSprite;
        // The defaults match the name header, which is the icon lit just above.
        SortField = "tournament_name";
        SortKey = "ASC";
        MoneyType = "Real Money";
        
    }
    public void OnTableNameClick()
    {
        SetAllSortOff();
        NameSortImage.sprite = sortOnSprite;
        SortField = "tournament_name";
        // The request is sent only after SortField is updated.
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnPotTypeClick()
    {
        SetAllSortOff();
        PotSortImage.sprite = sortOnSprite;
        SortField = "pot_type";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnReBuyLimitClick()
    {
        SetAllSortOff();
        ReBuySortImage.sprite = sortOnSprite;
        SortField = "re_buy_limit";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnPlayerRegisteredClick()
    {
        SetAllSortOff();
        PlayerRegisteredSortImage.sprite = sortOnSprite;
        SortField = "total_registration";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnRegStatusClick()
    {
        SetAllSortOff();
        RegStatusSortImage.sprite = sortOnSprite;
        // The registration status column sorts by the registration stop time.
        SortField = "regStopDateTime";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnTourStatusClick()
    {
        SetAllSortOff();
        TourStatusSortImage.sprite = sortOnSprite;
        // The tournament status column sorts by the tournament end time.
        SortField = "tournamentEndDateTime";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnFeeClick()
    {
        SetAllSortOff();
        FeeSortImage.sprite = sortOnSprite;
        SortField = "entryFee";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();

    }
    public void OnStartChipsClick()
    {
        SetAllSortOff();
        StartChipsSortImage.sprite = sortOnSprite;
        SortField = "startingChips";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnPrizeClick()
    {
        SetAllSortOff();
        PrizeSortImage.sprite = sortOnSprite;
        SortField = "prizePool";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
    public void OnStatusClick()
    {
        SetAllSortOff();
        StatusSortImage.sprite = sortOnSprite;
        SortField = "tournamentStatus";
        HoldEmTableConnectionResponse.instance.SendGetAllTournaments();
    }
   
	
}
