/*
 * Drives the on-screen state of one seat at a Unity card table: the sit or invite button, name and
 * credit labels, dealer icon, dealt cards, bet status, pot coin, winning highlights and chat
 * bubbles. TableManager and other scripts call its public methods as play moves on, and several
 * property setters refresh the matching UI at once. Card strings arrive comma-separated and are
 * stored in PlayerCardsNo. Each index there pairs with the same index in PlayerCard for dealing,
 * revealing, highlighting and fading. Card and dealer-icon placement depends on where the seat's
 * reference object sits in TableManager.CurrentRefPosOfSeatList, for 9-seat and 5-seat tables.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class SeatInfo : MonoBehaviour {

	/// <summary>
	/// Card image objects. Index i shows the card at PlayerCardsNo[i], so this list needs at least
	/// as many entries as a dealt hand.
	/// </summary>
	public List<GameObject> PlayerCard;
	public Text PlayerCreditText;
	public Text PlayerNameText;
	public Text BetAmountText;
	public Text SeatMeButtonText;
	public Button SeatMeButton;
	public Image ProfileAvtar;
	public Image SeatBackground;
	public GameObject DealerIcon;
	public GameObject RefBackCardTrans;
	public GameObject WaitingProgressBar;
	public GameObject ToastMessageObj;
	public Text ToastMessage_Text;
	public SeatPotInfo SeatPotInfoOfSeat;
	public GameObject Coin;
	public GameObject BetStatusObj;
	public Text BetStatusText;
	public GameObject WinningComb_Obj;
	public Text WinningCombination_Text;
	public GameObject WinningAnimation_Obj;

	public GameObject RefCurrentSeat;
	public GameObject PlayerCardPos;
	public GameObject CardLeftPos;
	public GameObject CardRightPos;
	public GameObject CardCenterPos;
	public GameObject Profile;
	public GameObject DealerPos_TopLeft;
	public GameObject DealerPos_TopRight;
	public GameObject DealerPos_BottomLeft;
	public GameObject DealerPos_BottomRight;
    public GameObject Message;
    public Text MessageText;
    public GameObject Smile;

	/// <summary>
	/// SeatNumber is what a Sit click passes to TableManager.OnSeatMe.
	/// </summary>
	public int SeatNumber, PlayerID;

	private double playerCredit;
	private string playerName;
	private bool isFolded;
	/// <summary>
	/// Card numbers as strings, parsed with int.Parse only when a face sprite is needed. Empty
	/// entries are skipped everywhere.
	/// </summary>
	private string[] playerCardsNo;
	private bool isPlayerType;
	private bool isDealer;

	#region Properties
	/// <summary>
	/// Setting the credit refreshes the credit label through DoNotDisplayZeroCredit.
	/// </summary>
	public double PlayerCredit {
		get {
			return playerCredit;
		}
		set {
			playerCredit = value;
			DoNotDisplayZeroCredit ();
		}
	}

	/// <summary>
	/// Writes only the name label. Unlike PlayerName, it leaves the stored name alone, so the
	/// own-card check and the credit display ignore it.
	/// </summary>
	public string SetPlayerName
	{
		get{
			return PlayerNameText.text;
		}
		set {
			PlayerNameText.text = value;
		}
	}

	/// <summary>
	/// The stored name decides whether the credit label is shown. It is also compared with the
	/// connection's player id to decide whether dealt cards are shown face up.
	/// </summary>
	public string PlayerName {
		get {
			return playerName;
		}
		set {
			playerName = value;
			PlayerNameText.text = playerName;
			DoNotDisplayZeroCredit ();
		}
	}

	/// <summary>
	/// Only setting true changes the visuals, by dimming the seat. Setting false leaves the dimming
	/// in place until SetNormalBG or SetTransparentBG runs.
	/// </summary>
	public bool IsFolded {
		get {
			return isFolded;
		}
		set {
			isFolded = value;
			if (isFolded) {
				SetTransparentSeat ();
			}
		}
	}

	public string[] PlayerCardsNo {
		get {
			return playerCardsNo;
		}
		set {
			playerCardsNo = value;
		}
	}

	public bool IsPlayerType {
		get {
			return isPlayerType;
		}
		set {
			isPlayerType = value;
		}
	}

	/// <summary>
	/// Any write, including through AssignDealerToSeat and RemoveDealerOfSeat, shows or hides the
	/// dealer icon.
	/// </summary>
	public bool IsDealer {
		get {
			return isDealer;
		}
		set {
			isDealer = value;
			CheckForDealer ();
		}
	}
	#endregion

	/// <summary>
	/// use when zero credit no need to show credit
	/// </summary>
	public void DoNotDisplayZeroCredit()
	{
		// An empty name with zero credit blanks the label. An empty name with nonzero credit
		// leaves the label as it was. A name that was never set is null, not empty, so it takes
		// the branch that shows the credit.
		if (this.PlayerName == string.Empty) {
			if (this.PlayerCredit == 0) {
				this.PlayerCreditText.text = string.Empty;
			} 
		} else {
			this.PlayerCreditText.text = this.PlayerCredit.ToString ();
		}
	}

	/// <summary>
	/// check for dealer and assign dealer icon to dealer
	/// </summary>
	public void CheckForDealer()
	{
		if (IsDealer) {
			DealerIcon.SetActive (true);
		} else {
			DealerIcon.SetActive (false);
		}
	}

	/// <summary>
	/// change dealer options
	/// </summary>
	public void AssignDealerToSeat()
	{
		this.IsDealer = true;
	}

	public void RemoveDealerOfSeat()
	{
		this.IsDealer = false;
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// Raises the seat me button click event.
	/// </summary>
	public void OnSeatMeButtonClick()
	{
		try
		{
            // The button's label doubles as its mode: EnableSeatMeButton sets "Sit" and
            // DisplayInviteButton sets "Invite". Any other label opens the invite panel.
            if (SeatMeButtonText.text == "Sit")
            {
                // MySeatNumber is set before OnSeatMe runs, so the table already knows the local
                // seat while it handles the request.
                TableManager.instance.MySeatNumber = SeatNumber;
                TableManager.instance.OnSeatMe(SeatNumber);
            }
            else
            {
                ConnectionAndResponseScript.instance.InviteFriendsPanel.SetActive(true);
            }
		}
		catch(Exception ex)
		{
			Debug.Log (ex.Message);
		}
	}

	/// <summary>
	/// Assigns the profile avtar.
	/// </summary>
	/// <param name="AvtarImage">Avtar image.</param>
	public void AssignProfileAvtar(Sprite AvtarImage)
	{
		// A null sprite keeps the current avatar instead of clearing it.
		if (AvtarImage == null) {
			return;
		}
		this.ProfileAvtar.sprite = AvtarImage;
	}

	/// <summary>
	/// For a taken seat: hides the button and shows the profile. DisableSeatMeButtonPlayerSit below
	/// hides the button but leaves the profile as it is.
	/// </summary>
	public void DisableSeatMeButton()
	{
		SeatMeButton.interactable = false;
		SeatMeButton.gameObject.SetActive(false);
		Profile.SetActive (true);
	}

	public void DisableSeatMeButtonPlayerSit()
	{
		SeatMeButton.interactable = false;
		SeatMeButton.gameObject.SetActive(false);
	}

	public void DisableSeatProfile()
	{
		Profile.SetActive (false);
	}

	public void EnableSeatMeButton()
	{
		SeatMeButton.gameObject.SetActive(true);
		SeatMeButton.interactable = true;
		Profile.SetActive (false);
		SeatMeButtonText.text = "Sit";
	}

	public void SetTransparentBG()
	{
		// Keeps the RGB channels and changes only alpha, so the background is a little see-through
		// and the avatar fully opaque.
		SeatBackground.color = new Color (SeatBackground.color.r, SeatBackground.color.g, SeatBackground.color.b, 0.859375f);
		ProfileAvtar.color = new Color (ProfileAvtar.color.r, ProfileAvtar.color.g, ProfileAvtar.color.b, 1f);
	}

	public void SetTransparentSeat()
	{
		// Applies the same lower alpha to background and avatar. Fold handling uses this to dim
		// the seat.
		SeatBackground.color = new Color (SeatBackground.color.r, SeatBackground.color.g, SeatBackground.color.b, 0.390625f);
		ProfileAvtar.color = new Color (ProfileAvtar.color.r, ProfileAvtar.color.g, ProfileAvtar.color.b, 0.390625f);
	}

	public void DisableAll()
	{
		SeatMeButton.gameObject.SetActive(false);
		SeatMeButton.interactable = false;
		Profile.SetActive (false);
	}

	/// <summary>
	/// Shows the button but makes it non-clickable, so the seat looks free but cannot be taken.
	/// </summary>
	public void DisplaySeatMeIconOnly()
	{
		SeatMeButton.gameObject.SetActive(true);
		SeatMeButton.interactable = false;
		Profile.SetActive (false);
	}

	public void DisplayInviteButton()
	{
		SeatMeButtonText.text = "Invite";
		SeatMeButton.gameObject.SetActive(true);
		SeatMeButton.interactable = true;
		Profile.SetActive (false);
	}

	public void SetNormalBG()
	{
		// Unlike the transparent variants, this resets the background tint to white as well as
		// making it opaque.
		SeatBackground.color = new Color (1,1,1,1);
		ProfileAvtar.color = new Color (ProfileAvtar.color.r, ProfileAvtar.color.g, ProfileAvtar.color.b, 1f);
	}

	/// <summary>
	/// Assigns the player card.
	/// </summary>
	/// <param name="seatCards">This seat's card numbers.</param>
	public void AssignPlayerCard(string seatCards)
	{
		try
		{
			// For example, "12,,30" yields three entries, and the empty middle one is skipped when
			// dealing.
			this.PlayerCardsNo = seatCards.Split (',');
			// Started by name, so renaming the coroutine stops the deal animation without any
			// compile error.
			StartCoroutine ("AssignPlayerCardAnimation");
		}
		catch(Exception ex)
		{
			Debug.Log (ex.Message);
		}
	}

	//update player card like mock player card and question
	public void UpdatePlayerCard(string seatCards)
	{
		try
		{
			this.PlayerCardsNo = seatCards.Split (',');
		}
		catch(Exception ex)
		{
			Debug.Log (ex.Message);
		}
	}

	public IEnumerator AssignPlayerCardAnimation()
	{
		GameObject[] BackCardObj = new GameObject[PlayerCardsNo.Length];
		for(int i=0;i<PlayerCardsNo.Length;i++)
		{
			// Each non-empty card gets its own flying back-card copy aimed at RefBackCardTrans,
			// then a 0.1 second pause. This staggers the cards before each one appears in place.
			if (PlayerCardsNo [i] != string.Empty && PlayerCardsNo [i] != null) {
				BackCardObj [i] = Instantiate (TableManager.instance.RefBackCard);
				BackCardObj [i].SetActive (true);
				BackCardObj [i].GetComponent<CardAnimation> ().TargetTrans = RefBackCardTrans;
				BackCardObj [i].GetComponent<CardAnimation> ().AnimateCards ();
				yield return new WaitForSeconds (0.1f);
                // Faces are shown only when the seat's name equals the connected player's id.
                // Every other seat gets the card back.
                if (PlayerName == ConnectionAndResponseScript.instance.PlayerId)
                {
                    PlayerCard[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(int.Parse(PlayerCardsNo[i]));
                }
                else
                {
                    PlayerCard[i].GetComponent<Image>().sprite = CardManagerScript.instance.getBackCardSprite();
                }
				PlayerCard [i].SetActive (true);
			}
		}
		yield return null;
	}

    /// <summary>
    /// set sprite of player card when show cards
    /// </summary>
    public void AssignPlayerCardsSprite()
    {
        // Reveals faces for every non-empty card whoever owns the seat, as used at showdown.
        for (int i = 0; i < PlayerCardsNo.Length; i++)
        {
            if (PlayerCardsNo[i] != string.Empty && PlayerCardsNo[i] != null)
            {
                    PlayerCard[i].GetComponent<Image>().sprite = CardManagerScript.instance.getCardSprite(int.Parse(PlayerCardsNo[i]));
                    PlayerCard[i].SetActive(true);
            }
        }
    }

	/// <summary>
	/// Disables all player cards at end of round
	/// </summary>
	public void DisableAllPlayerCards()
	{
		for (int i = 0; i < PlayerCard.Count; i++) {
			// Restores full opacity before hiding, so fading or highlight dimming from the last
			// round does not carry over to newly dealt cards.
			PlayerCard [i].GetComponent<Image> ().color = new Color (1,1,1,1);
			PlayerCard [i].SetActive (false);
		}
	}
		
	/// <summary>
	/// Start The Progress Bar.
	/// </summary>
	public void StartProgressBar()
	{
		// The bet status label is hidden only when the bar turns on from off. Repeated calls while
		// it is running change nothing.
		if (!WaitingProgressBar.activeSelf) {
			WaitingProgressBar.SetActive (true);
			DisableBetStatus ();
		}
	}

	/// <summary>
	/// Stop The Progress Bar
	/// </summary>
	public void StopProgressBar()
	{
		WaitingProgressBar.SetActive (false);
	}

	/// <summary>
	/// assigning amount in to pot
	/// </summary>
	public void MoveCoin()
	{
		Coin.SetActive(true);
		// The coin flies to the pot coin of the SeatPotInfo linked to this seat, so
		// SeatPotInfoOfSeat must be assigned.
		Coin.GetComponent<MoveAnimation> ().TargetPos = SeatPotInfoOfSeat.PotCoin.transform.position;
		Coin.GetComponent<MoveAnimation> ().AnimateCoin ();
	}

	/// <summary>
	/// display status of bet
	/// </summary>
	public void EnableBetStatus()
	{
		BetStatusObj.SetActive (true);
	}

	/// <summary>
	/// set bet status of palyer , what is bet player placed
	/// </summary>
	/// <param name="BetOption">Bet option.</param>
	public void setPlayerBetStatus(string BetOption,string BetPlacedBy)
	{
		// "Winner" is drawn in red and every other option in yellow.
		if (BetOption == "Winner") {
			BetStatusText.color = new Color (251f / 255, 6f / 255, 6f / 255, 1);
		} else {
			BetStatusText.color = new Color (1, 241f/255, 56f/255, 1);
		}
		BetStatusText.text = BetOption;
		// A "Fold" status also dims this seat and asks TableManager to disable the folding
		// player's cards by name.
		if (BetOption == "Fold") {
			UpdateFoldStatus (BetPlacedBy);
		}
	}

    public void UpdateFoldStatus(string nameOfFoledPlayer)
    {
        SetTransparentSeat();
        TableManager.instance.DisableFoldedPlayerCard(nameOfFoledPlayer);
    }

	/// <summary>
	/// Disable the bet status
	/// </summary>
	public void DisableBetStatus()
	{
		BetStatusObj.SetActive (false);
	}

	/// <summary>
	/// show round winner amount of player
	/// </summary>
	/// <param name="ToastMessageText">Toast message text.</param>
	public void ShowToastMessage(string ToastMessageText)
	{
		ToastMessageObj.SetActive (true);
		// The amount is shown with a "$" prefix, so callers pass the bare number.
		ToastMessage_Text.text = "$" +ToastMessageText;
	}

	/// <summary>
	/// show card winner combination at showDownRound
	/// </summary>
	/// <param name="Message">Message.</param>
	public void ShowCardCombinationMessage(string Message)
	{
		WinningComb_Obj.SetActive (true);
		WinningCombination_Text.text = Message;
	}

	public void HideCardCombinationMessage()
	{
		WinningComb_Obj.SetActive (false);
	}

	public void ShowWinningSpriteAnimation()
	{
		WinningAnimation_Obj.SetActive (true);
	}

	public void StopWinningSpriteAnimation()
	{
		WinningAnimation_Obj.SetActive (false);
	}

	public void AssignRefCurrentSeat(GameObject RefCurrSeat)
	{
		RefCurrentSeat = RefCurrSeat;
		// The seat's index in CurrentRefPosOfSeatList picks the card side. At 9 seats, indices 0–3
		// use the right position and 4–8 the left. At 5 seats, 3–4 use the left and 0–2 the right.
		// For any other seat count, or a seat not in the list, the card position stays as it is.
		if (TableManager.instance.NumberOfTableSeat == 9) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 0 || i == 1 || i == 2 || i == 3) {
						PlayerCardPos.transform.position = CardRightPos.transform.position;
					} else {
						PlayerCardPos.transform.position = CardLeftPos.transform.position;
					}
					break;
				}
			}
		} else if (TableManager.instance.NumberOfTableSeat == 5) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 3 || i == 4) {
						PlayerCardPos.transform.position = CardLeftPos.transform.position;
					} else {
						PlayerCardPos.transform.position = CardRightPos.transform.position;
					}
					break;
				}
			}
		}
		ArrangeDealorPosition ();
	}

	/// <summary>
	/// Re-runs the side placement from the stored RefCurrentSeat. This returns cards to their side
	/// after MovePlayerCardsToCenter.
	/// </summary>
	public void ResetCardPosition()
	{
		if (TableManager.instance.NumberOfTableSeat == 9) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 0 || i == 1 || i == 2 || i == 3) {
						PlayerCardPos.transform.position = CardRightPos.transform.position;
					} else {
						PlayerCardPos.transform.position = CardLeftPos.transform.position;
					}
					break;
				}
			}
		} else if (TableManager.instance.NumberOfTableSeat == 5) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 3 || i == 4) {
						PlayerCardPos.transform.position = CardLeftPos.transform.position;
					} else {
						PlayerCardPos.transform.position = CardRightPos.transform.position;
					}
					break;
				}
			}
		}
		ArrangeDealorPosition ();
	}

	public void ArrangeDealorPosition ()
	{
		// Dealer icon corner by list index. At 9 seats: 0–2 top right, 3–4 bottom right, 5–6
		// bottom left, 7–8 top left. At 5 seats: 0–1 top right, 2 bottom right, and both 3 and 4
		// bottom left.
		if (TableManager.instance.NumberOfTableSeat == 9) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 0 || i == 1 || i == 2) {
						DealerIcon.transform.position = DealerPos_TopRight.transform.position;
					} else if (i == 3 || i == 4) {
						DealerIcon.transform.position = DealerPos_BottomRight.transform.position;
					} else if (i == 5 || i == 6) {
						DealerIcon.transform.position = DealerPos_BottomLeft.transform.position;
					} else {
						DealerIcon.transform.position = DealerPos_TopLeft.transform.position;
					}
					break;
				}
			}
		} else if (TableManager.instance.NumberOfTableSeat == 5) {
			for (int i = 0; i < TableManager.instance.NumberOfTableSeat; i++) {
				if (RefCurrentSeat == TableManager.instance.CurrentRefPosOfSeatList [i]) {
					if (i == 0 || i == 1) {
						DealerIcon.transform.position = DealerPos_TopRight.transform.position;
					} else if (i == 2) {
						DealerIcon.transform.position = DealerPos_BottomRight.transform.position;
					} else if (i == 3) {
						DealerIcon.transform.position = DealerPos_BottomLeft.transform.position;
					} else {
						DealerIcon.transform.position = DealerPos_BottomLeft.transform.position;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Moves the player cards to center to show cards also
	/// </summary>
	public void MovePlayerCardsToCenter()
	{
		PlayerCardPos.transform.position = CardCenterPos.transform.position;
	}

    /// <summary>
    /// show highlighted card and fade the cards which are not in winning cards list ,must called after MovePlayerCardsToCenter()
    /// </summary>
    /// <param name="WinningCards"></param>
    public void ShowCardHighLightOfSeat(string WinningCards)
    {
        // Walks both lists in order. For example, cards "12,30,7" with winners "30,7": 12 is faded
        // to half alpha, then 30 is highlighted, then 7 is highlighted. Winners listed in a
        // different order from the seat's cards are not found once the search has passed them, and
        // cards after the last match are left untouched.
        var winningCardNumbers = WinningCards.Split(',');
        var searchStart = 0;
        for (int i = 0; i < winningCardNumbers.Length; i++)
        {
            for (int j = searchStart; j < PlayerCardsNo.Length; j++)
            {              
                if (PlayerCardsNo[j] == winningCardNumbers[i])
                {
                    PlayerCard[j].GetComponent<HighLightCard>().ShowHighLightCard();
                    PlayerCard[j].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    // Later winners are searched only after this card, so a card is never matched
                    // twice.
                    searchStart = j + 1;
                    break;
                }
                else
                {
                    PlayerCard[j].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
            }            
        }
        winningCardNumbers = null;
    }

    public void StopCardHighLightOfSeat()
    {
        for (int i = 0; i < PlayerCard.Count; i++)
        {
            PlayerCard[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
            PlayerCard[i].GetComponent<HighLightCard>().StopHighLightCard();
            PlayerCard[i].GetComponent<HighLightCard>().StopLowHighLightCard();
        }
    }

    public void FadeCard()
    {
        for (int i = 0; i < PlayerCard.Count; i++)
        {
            // Greys and partly hides every card slot, including inactive ones.
            // DisableAllPlayerCards and StopCardHighLightOfSeat restore full opacity.
            PlayerCard[i].GetComponent<Image>().color = new Color(0.7f,0.7f,0.7f, 0.7f);
        }
    }

    /// <summary>
    /// Displays the message above seat
    /// </summary>
    public void ShowMessage(string message)
    {
        Message.SetActive(true);
        
        string shownText = message;
        // Longer messages are cut to 11 characters plus "...". For example, "Good game everyone"
        // becomes "Good game e...".
        if (shownText.Length > 11)
        {
            shownText = message.Substring(0, 11) + "...";
        }
        else
        {
            shownText = message; 
        }
        MessageText.text = shownText;
        // The hide is scheduled by name, so renaming HideMessage leaves the message on screen. An
        // earlier message's hide is cancelled, so each message stays its full 3 seconds.
        CancelInvoke("HideMessage");
        Invoke("HideMessage", 3);
    }

    void HideMessage()
    {
        Message.SetActive(false);
    }



    // smiles functionality;
    public void ShowSmile(string nameOfSmile)
    {
        Smile.SetActive(true);
        // The named smile is handled by the SmilesHandler on the Smile object. Nothing here hides
        // it again.
        Smile.GetComponent<SmilesHandler>().ShowSmile(nameOfSmile);

    }

    public void OnClickProfileForInvite()
    {
        // Looks up history by the stored name, not by PlayerID.
        ConnectionAndResponseScript.instance.GetUserHistory(PlayerName);
    }
}
