/*
 * Shows one tournament's details and sends the player's register or unregister request for it.
 * This class only reads its public string and int fields. OnValueAssign copies them into the Text
 * labels when HoldEmTableConnectionResponse raises OnGetTournamentInfoResponseAssign, so they must
 * already hold the new tournament's values by then. It also loads the image, opens the info screen
 * and re-enables the list rows. OnClickRegisterButton later sends the same userRegisterationStatus
 * the button label was built from, together with the tournament's status from the list.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Details of the tournament tapped in the list, shown on TournamentScreenManager's info screen,
/// whose register button registers or unregisters the player.
/// </summary>
public class TournamentInfoResponse : MonoBehaviour {

    /// <summary>
    /// Set on every OnEnable and never cleared in OnDisable, so it keeps pointing at the last
    /// component enabled, even after that component is disabled.
    /// </summary>
    public static TournamentInfoResponse instance;

    public string tournamentStartDateTime, stack_change_time, money_type, dbResult, game_name, description,
        tournamentEndDateTime, pot_type, tournamentName, regStartDateTime, image, regStopDateTime;
    public int userRegisterationStatus, maxAllowedPlayers, entryFee, sponsored_amount, re_buy_limit,
        currentPrizePool, starting_chips, unregister_amoun, min_player, totalRegisteredPlayers;

    public Text TournamentNameText, DescriptionText, GameNameText, PotTypeText, MoneyTypeText, EntryFeeText,
        StartingChipsText, PrizePoolText, PlayersText, MinPlayersText, ReBuyLimitText, RegistrationTimeText,
        TournamentTimeText, StackChangeTimeText, SponsoredAmountText, UnregisterAmountText, RegisterButtonText;
    public Image TournamentImage;

    void OnEnable()
    {
        instance = this;
        // Subscribing here and unsubscribing in OnDisable means only an enabled panel reacts to
        // the event. If the handler were left attached, a destroyed component would still be
        // called and would touch destroyed labels.
        HoldEmTableConnectionResponse.OnGetTournamentInfoResponseAssign += OnValueAssign;
    }

    void OnDisable()
    {
        HoldEmTableConnectionResponse.OnGetTournamentInfoResponseAssign -= OnValueAssign;
    }

    void OnValueAssign()
    {
        Debug.Log("TournamentInfoResponse Assigned SuccessFully , dbResult : " + dbResult);
        TournamentNameText.text = tournamentName;
        DescriptionText.text = description;
        GameNameText.text = game_name;
        PotTypeText.text = pot_type;
        MoneyTypeText.text = money_type;
        EntryFeeText.text = entryFee.ToString();
        StartingChipsText.text = starting_chips.ToString();
        PrizePoolText.text = currentPrizePool.ToString();
        // Shown as registered over maximum, e.g. 12 and 50 give "12/50".
        PlayersText.text = totalRegisteredPlayers + "/" + maxAllowedPlayers;
        MinPlayersText.text = min_player.ToString();
        ReBuyLimitText.text = re_buy_limit.ToString();
        // The date-time strings are shown exactly as received, joined by " - ", with no parsing or
        // reformatting.
        RegistrationTimeText.text = regStartDateTime + " - " + regStopDateTime;
        TournamentTimeText.text = tournamentStartDateTime + " - " + tournamentEndDateTime;
        StackChangeTimeText.text = stack_change_time;
        SponsoredAmountText.text = sponsored_amount.ToString();
        UnregisterAmountText.text = unregister_amoun.ToString();
        // 1 means registered, so the button offers the opposite action.
        RegisterButtonText.text = userRegisterationStatus == 1 ? "Unregister" : "Register";
        // The labels are set directly, but the image is set only inside the callback that
        // GetPicture invokes.
        ProfilePicManager.Instance.GetPicture(image, sprite => TournamentImage.sprite = sprite);
        TournamentScreenManager.instance.TournamentInfoScreen.SetActive(true);
        // The tapped row was disabled until these details arrived.
        TournamentTableListManager.instance.EnableAllItemButton();
    }

    //Called From Scene
    public void OnClickRegisterButton()
    {
        // TournamentId and TournamentStatus are read as parallel arrays, so the selected id must
        // be in the list: IndexOf gives -1 otherwise, and indexing TournamentStatus with it
        // throws.
        int tournamentId = TournamentScreenManager.instance.SelectedTournamentId;
        // The list row of this tournament tells whether it is already "Running".
        int index = System.Array.IndexOf(GetAllTournamentResponse.instance.TournamentId, tournamentId);
        string tournamentStatus = GetAllTournamentResponse.instance.TournamentStatus[index];
        Debug.Log("OnClickRegisterButton TournamentId : " + tournamentId + " , status : " + tournamentStatus + " , userRegisterationStatus : " + userRegisterationStatus);
        // Passes the registration status last shown by OnValueAssign, so the request matches the
        // Register or Unregister label on the button.
        HoldEmTableConnectionResponse.instance.SendRegisterUnregisterTournamentRequest(tournamentId, userRegisterationStatus, tournamentStatus);
    }
}
