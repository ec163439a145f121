/*
 * Holds the sort and filter values for the cash-table list and refreshes the list whenever one of
 * them changes. Every column click sets SortField, moves the lit sort icon to that column and
 * sends the request again. Only SortField and HideFull change after AssignDefault, so SortKey
 * stays "ASC" and GameName stays "Texas Holdem". All five sort images and both sprites must be
 * assigned, because every click writes to each of them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sort and filter state for the cash-table list, the twin of TournamenttRequestParameters. Each
/// column click sets SortField, lights one icon and asks for the list again.
/// </summary>
public class HoldEmRequestParameters : MonoBehaviour {

    public static HoldEmRequestParameters instance;

    public Image NameSortImage;
    public Image GameTypeSortImage;
    public Image BlindsSortImage;
    public Image BuyInSortImage;
    public Image PlayersSortImage;
    public Sprite sortOnSprite;
    public Sprite sortOffSprite;
    public string GameName;
    public string HideFull;
    public string SortField;
    /// <summary>
    /// Set only by AssignDefault in the code shown.
    /// </summary>
    public string SortKey;

    void OnEnable()
    {
        instance = this;
        // Every enable resets to all tables sorted by name, ascending.
        AssignDefault();
    }

    /// <summary>
    /// Used before lighting a column, so that only one icon ever shows the on sprite.
    /// </summary>
    void SetAllSortOff()
    {
        NameSortImage.sprite = sortOffSprite;
        GameTypeSortImage.sprite = sortOffSprite;
        BlindsSortImage.sprite = sortOffSprite;
        BuyInSortImage.sprite = sortOffSprite;
        PlayersSortImage.sprite = sortOffSprite;
    }
    public void AssignDefault()
    {
        SetAllSortOff();
        Debug.Log("AssignDefault Texas Holdem , table_name ,ASC");
        NameSortImage.sprite = sortOnSprite;
        GameName = "Texas Holdem";
        HideFull = "false";
        SortField = "table_name";
        SortKey = "ASC";
    }
    public void OnTableNameClick()
    {
        SetAllSortOff();
        NameSortImage.sprite = sortOnSprite;
        // Each click changes only the field. It keeps the current SortKey and HideFull, and the
        // field is set before the request is sent.
        SortField = "table_name";
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
    public void OnGameTypeClick()
    {
        SetAllSortOff();
        GameTypeSortImage.sprite = sortOnSprite;
        SortField = "game_type_name";
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
    public void OnBlindsClick()
    {
        SetAllSortOff();
        BlindsSortImage.sprite = sortOnSprite;
        SortField = "big_blind";
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
    public void OnBuyInClick()
    {
        SetAllSortOff();
        BuyInSortImage.sprite = sortOnSprite;
        SortField = "buy_in";
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
    public void OnPlayersClick()
    {
        SetAllSortOff();
        PlayersSortImage.sprite = sortOnSprite;
        SortField = "total_user_join";
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
    /// <summary>
    /// Flips between showing and hiding full tables, keeping the current sort.
    /// </summary>
    public void OnHideFullClick()
    {
        // HideFull is a text flag. "true" turns into "false", and any other value, the default
        // "false" included, turns into "true".
        HideFull = HideFull == "true" ? "false" : "true";
        Debug.Log("HideFull " + HideFull);
        HoldEmTableConnectionResponse.instance.SendGetGameTablesInfoRequest();
    }
}
