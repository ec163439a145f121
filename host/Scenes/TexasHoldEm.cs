// TexasHoldEm scene: the table. This part builds the core (the SmartFox script, the response holders, the
// table with its 9- and 5-seat layouts, community cards, pots, the betting buttons and popups, the buy-in
// popup, card sprites, sound); BuildPanels (TexasHoldEmPanels.cs) adds the side panels (chat, smileys,
// settings, chips, profiles, friend requests, tournaments, stats) at the end of Build.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    public static partial class TexasHoldEmScene
    {
        /// <summary>
        /// Declared without a body and implemented by BuildPanels; if no part implemented it, the
        /// language would drop the call at the end of Build.
        /// </summary>
        static partial void BuildPanels();

        /// <summary>
        /// Builds the table scene in a fixed order: sound and avatar helpers, card sprites, the
        /// connection and response scripts, then the canvas with the table, the betting controls
        /// and the popups. BuildPanels runs last, after everything else here is made.
        /// </summary>
        public static void Build()
        {
            var sound = Go("SoundHandler");
            // The AudioSource is added before SoundManager, on the same object.
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundManager>();

            var pics = Add<ProfilePicManager>("ProfilePicManager");
            pics.DefaultPic = NamedSprite("DefaultAvatar");
            // AvtarManager's default image is the very Sprite ProfilePicManager holds, not a
            // second one.
            Add<AvtarManager>("AvtarManager").DefaultImage = pics.DefaultPic;

            // Card sprites by card number (index); 0 is the number of a card not yet shown.
            var cards = Add<CardManagerScript>("CardManager");
            // There are 53 slots named Card0 to Card52, so a card number maps straight to its
            // index: number 13 gives CardList[13], named Card13, and 0 gives Card0.
            cards.CardList = new Sprite[53];
            for (int i = 0; i < cards.CardList.Length; i++)
                cards.CardList[i] = NamedSprite("Card" + i);
            cards.BackCardSprite = NamedSprite("CardBack");

            var connection = Add<ConnectionAndResponseScript>("Connection");

            var responses = Go("Responses");
            // Every response holder is added by Type to the one Responses object. Because they
            // share one object, the GetComponent call near the end of Build finds
            // TurnStatusResponse here.
            foreach (var type in new[] { typeof(InfoResponses), typeof(PlayersInfoResponses), typeof(GameAndPlayersInfoResponses),
                typeof(SeatReservationResponse), typeof(SeatCancellationResponse), typeof(JoinInResponse), typeof(GetBalanceResponses),
                typeof(TurnStatusResponse), typeof(PlayerBetResponse), typeof(BlindResponses), typeof(GetStakesResponse),
                typeof(PlayerCardsResponse), typeof(PlayerCombinationResponse), typeof(UpdateAmountOfUserResponse),
                typeof(BettingRoundIsOverResponse), typeof(WinnerResponse), typeof(JackPotResponse), typeof(UserStatsResponse),
                typeof(ActiveTableNameResponse) })
                responses.AddComponent(type);

            var canvas = Go("Canvas");
            // The toast panel and its text sit under the message manager's own object.
            var messages = Add<MessageManager>("MessageManager", canvas);
            messages.ToastPanel = Go("ToastPanel", messages.gameObject, false);
            messages.ToastText = Label(messages.ToastPanel, "ToastText", "");

            var tableGo = Go("Table", canvas);
            // TableManager and CommunityCardManager share the Table object.
            var table = tableGo.AddComponent<TableManager>();
            tableGo.AddComponent<CommunityCardManager>();
            table.tableNameText = Label(tableGo, "TableName", "");
            table.Stakes_Text = Label(tableGo, "Stakes", "");
            Button(tableGo, "Watch", "Watch", table.OnClickWatchGame, "TableManager.OnClickWatchGame");

            // Table stats log (TableManager.AddStats); its Animator slides it open and closed.
            var stats = Go("TableStats", tableGo);
            table.tableStatsAnimator = stats.AddComponent<Animator>();
            // The stats text sits inside the animated object, so it moves with it.
            table.tableStatsText = Label(stats, "TableStatsText", "");

            // SeatSet writes the seat, place and pot arrays straight into TableManager's fields
            // through out. The nine-seat fields end in Nine and the five-seat ones in Five or
            // OFive, as named.
            table.SetOfNineSeat_Obj = SeatSet(table, "NineSeats", 9, out table.SeatListOfNine, out table.RefSeatPosOfNine, out table.SeatPotOfNine);
            table.SetOfFiveSeat_Obj = SeatSet(table, "FiveSeats", 5, out table.SeatListOfFive, out table.RefSeatPosOFive, out table.SeatPotOfFive);
            // The current seat arrays start empty, not null; nothing here picks between the two
            // layouts.
            table.CurrentSeatList = new GameObject[0];
            table.CurrentRefPosOfSeatList = new GameObject[0];
            table.CurrentSeatPot = new GameObject[0];

            var community = Go("CommunityCards", tableGo);
            // Five community card slots, each a hidden card with its highlight frames, made by
            // Card.
            table.CommunityCard = new GameObject[5];
            for (int i = 0; i < 5; i++)
                table.CommunityCard[i] = Card(community, "CommunityCard" + (i + 1));

            // The centre pot coin sits at local (0, 50) inside the table.
            table.CenterPotCoin = Place(tableGo, "CenterPotCoin", 0, 50);
            table.Pot = Go("Pot", tableGo, false);
            table.PotAmountText = Label(table.Pot, "PotAmount", "");
            table.CommisionPot = Go("CommisionPot", tableGo, false);
            table.PotCommisionAmountText = Label(table.CommisionPot, "PotCommisionAmount", "");
            // DetectedMoney and RemainingMoney sit inside CommisionPot, so they are only active in
            // the hierarchy while that pot is active.
            table.DetectedMoney = Go("DetectedMoney", table.CommisionPot, false);
            table.PotDetectedText = Label(table.DetectedMoney, "PotDetected", "");
            table.RemainingMoney = Go("RemainingMoney", table.CommisionPot, false);
            table.PotRemainAfterDetectText = Label(table.RemainingMoney, "PotRemainAfterDetect", "");
            table.WinningCoin = Go("WinningCoin", tableGo, false);
            table.WinningCoin.AddComponent<MoveAnimation>();
            Img(table.WinningCoin, "Chip");
            // Copying the local position works because both coins are children of the table: the
            // winning coin starts at (0, 50, 0), where the centre pot coin is.
            table.WinningCoin.transform.localPosition = table.CenterPotCoin.transform.localPosition;
            table.RefBackCard = Go("RefBackCard", tableGo, false);
            table.RefBackCard.AddComponent<CardAnimation>();
            Img(table.RefBackCard, "CardBack");
            // No winning sprites are given here; the array starts empty.
            table.WinningSprite = new Sprite[0];

            table.WinningCombinationMessage = Go("WinningCombinationMessage", tableGo, false);
            table.WinningCombiText = Label(table.WinningCombinationMessage, "WinningCombiText", "");
            table.MessagePopUp = Go("MessagePopUp", tableGo, false);
            table.MessagePopUp.AddComponent<MoveAnimation>();
            table.MessagePopUpText = Label(table.MessagePopUp, "MessageText", "");

            // The buy-in popup needs the table for its Done and Cancel actions, so it is built
            // after the table manager exists.
            table.BuyInPopUp = BuyInPopUp(tableGo, table);

            // The betting controls hang on the canvas, beside the table rather than inside it.
            BuildBetting(canvas);

            connection.Loader = Go("Loader", canvas);
            connection.LoaderText = Label(connection.Loader, "LoaderText", "Loading...");
            connection.AlreadyExistPopUp = Go("AlreadyExistPopUp", canvas, false);
            Label(connection.AlreadyExistPopUp, "Message", "You are already seated at this table.");
            // Both notice popups close themselves through Close; their OK button does nothing
            // else.
            Close(connection.AlreadyExistPopUp, "Ok", "OK");
            connection.BuyChipPopUp = Go("BuyChipPopUp", canvas, false);
            Label(connection.BuyChipPopUp, "Message", "You do not have enough chips to sit at this table.");
            Close(connection.BuyChipPopUp, "Ok", "OK");

            // This is set after both the response holders and the buy-in popup exist, so
            // TurnStatusResponse gets the same popup object the table holds.
            responses.GetComponent<TurnStatusResponse>().buyInPopup = table.BuyInPopUp;

            // Runs last, after every object above has been made.
            BuildPanels();
        }

        // One seat layout: seats "Seat1".."SeatN" (their places "RefPos1".., their bet pots "SeatPot1"..).
        static GameObject SeatSet(TableManager table, string name, int count, out GameObject[] seats, out GameObject[] refPos, out GameObject[] pots)
        {
            // The layout is a child of the table's object. All count entries of the three arrays
            // are filled, with index i holding seat i + 1.
            var set = Go(name, table.gameObject, false);
            seats = new GameObject[count];
            refPos = new GameObject[count];
            pots = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                // Places round the table, place 0 at the bottom (where the player's own seat turns to).
                float angle = -Mathf.PI / 2 + 2 * Mathf.PI * i / count;
                refPos[i] = Go("RefPos" + (i + 1), set);
                // Places lie on an ellipse with semi-axes 400 across and 250 up, going
                // anticlockwise from the bottom. For any count, i = 0 gives (0, −250); with 5
                // seats, i = 1 gives angle −18°, about (380.4, −77.3).
                refPos[i].transform.localPosition = new Vector3(400 * Mathf.Cos(angle), 250 * Mathf.Sin(angle), 0);
                pots[i] = Go("SeatPot" + (i + 1), set, false);
                // Each pot gets its SeatPotInfo with a chip image, an amount text and a separate
                // coin that carries its own MoveAnimation.
                var pot = pots[i].AddComponent<SeatPotInfo>();
                pot.PotCoin = Img(pots[i], "Chip");
                pot.PotAmountText = Label(pots[i], "PotAmount", "");
                pot.CoinToMoveToCenterPot = Go("CoinToCenter", pots[i], false);
                pot.CoinToMoveToCenterPot.AddComponent<MoveAnimation>();
                Img(pot.CoinToMoveToCenterPot, "Chip");
                // Placed after its children are made (a child keeps its world place when parented).
                pots[i].transform.localPosition = refPos[i].transform.localPosition * 0.6f;
            }
            // Seats are made in a second pass, after every pot exists, each taking its own place
            // and its pot's SeatPotInfo. The pots sit at 0.6 of their place, so the place (0,
            // −250) has its pot at (0, −150), between the seat and the centre.
            for (int i = 0; i < count; i++)
                seats[i] = Seat(set, i + 1, refPos[i], pots[i].GetComponent<SeatPotInfo>());
            return set;
        }

        static GameObject Seat(GameObject set, int number, GameObject refPos, SeatPotInfo pot)
        {
            // number is one-based, and SeatNumber keeps it as given.
            var go = Go("Seat" + number, set);
            go.AddComponent<MoveAnimation>();
            var seat = go.AddComponent<SeatInfo>();
            seat.SeatNumber = number;
            seat.RefCurrentSeat = refPos;
            seat.SeatPotInfoOfSeat = pot;
            seat.SeatBackground = Add<Image>("Background", go);

            var sit = Button(go, "SeatMeButton", "Sit", seat.OnSeatMeButtonClick, "Seat" + number + "/SeatInfo.OnSeatMeButtonClick");
            // The sit button starts hidden.
            sit.gameObject.SetActive(false);
            seat.SeatMeButton = sit;
            // Takes the Text on the button's first child; if that child has no Text, the field is
            // null.
            seat.SeatMeButtonText = sit.transform.GetChild(0).GetComponent<Text>();

            seat.Profile = Go("Profile", go, false);
            seat.ProfileAvtar = Add<Image>("Avatar", seat.Profile);
            // The avatar's button is added by hand rather than through Button, so its Wiring entry
            // is written here directly, for example "Seat3/SeatInfo.OnClickProfileForInvite".
            var profileButton = seat.ProfileAvtar.gameObject.AddComponent<Button>();
            profileButton.onClick.AddListener(seat.OnClickProfileForInvite);
            Wiring[profileButton] = "Seat" + number + "/SeatInfo.OnClickProfileForInvite";
            seat.PlayerNameText = Label(seat.Profile, "PlayerName", "");
            seat.PlayerCreditText = Label(seat.Profile, "PlayerCredit", "");

            seat.PlayerCardPos = Go("PlayerCards", go);
            // Two hole card slots, in order, under PlayerCards.
            seat.PlayerCard = new List<GameObject> { Card(seat.PlayerCardPos, "PlayerCard1"), Card(seat.PlayerCardPos, "PlayerCard2") };
            // Card places relative to the seat are left (−60, 0), right (60, 0) and centre (0,
            // 60).
            seat.CardLeftPos = Place(go, "CardLeftPos", -60, 0);
            seat.CardRightPos = Place(go, "CardRightPos", 60, 0);
            seat.CardCenterPos = Place(go, "CardCenterPos", 0, 60);
            // The back card reference is the same object as the card holder, not a separate place.
            seat.RefBackCardTrans = seat.PlayerCardPos;

            // The dealer icon starts hidden; its four possible places are the corners at ±50 from
            // the seat.
            seat.DealerIcon = Img(go, "Dealer");
            seat.DealerIcon.SetActive(false);
            seat.DealerPos_TopLeft = Place(go, "DealerPos_TopLeft", -50, 50);
            seat.DealerPos_TopRight = Place(go, "DealerPos_TopRight", 50, 50);
            seat.DealerPos_BottomLeft = Place(go, "DealerPos_BottomLeft", -50, -50);
            seat.DealerPos_BottomRight = Place(go, "DealerPos_BottomRight", 50, -50);

            seat.WaitingProgressBar = Img(go, "ProgressBar");
            seat.WaitingProgressBar.SetActive(false);
            seat.ToastMessageObj = Go("Toast", go, false);
            seat.ToastMessage_Text = Label(seat.ToastMessageObj, "ToastText", "");
            seat.BetStatusObj = Go("BetStatus", go, false);
            seat.BetStatusText = Label(seat.BetStatusObj, "BetStatusText", "");
            seat.WinningComb_Obj = Go("WinningComb", go, false);
            seat.WinningCombination_Text = Label(seat.WinningComb_Obj, "WinningCombinationText", "");
            seat.WinningAnimation_Obj = Img(go, "WinningAnimation");
            seat.WinningAnimation_Obj.SetActive(false);

            // The bet coin flies from here to the seat's pot; the winning coins fly back to here.
            seat.Coin = Img(go, "Chip");
            // Img names the object after its sprite, Chip, so it is renamed Coin.
            seat.Coin.name = "Coin";
            seat.Coin.SetActive(false);
            // The coin's MoveAnimation takes as its start point a place at the seat's own origin.
            seat.Coin.AddComponent<MoveAnimation>().RefStartPos = Place(go, "CoinStart", 0, 0);

            seat.Message = Go("Message", go, false);
            seat.MessageText = Label(seat.Message, "MessageText", "");
            seat.Smile = Go("Smile", go, false);
            // The smile image is added to the Smile object itself, and the sprite list starts
            // empty.
            var smiles = seat.Smile.AddComponent<SmilesHandler>();
            smiles.SmileImage = seat.Smile.AddComponent<Image>();
            smiles.Smiles = new Sprite[0];
            // The seat moves to its place only after all its children exist, the same order used
            // for the pots.
            go.transform.localPosition = refPos.transform.localPosition;
            return go;
        }

        // A card slot (hidden until dealt) with its two highlight frames.
        static GameObject Card(GameObject parent, string name)
        {
            // The card's own Image has no sprite yet; both highlight frames are its children and
            // start hidden.
            var go = Go(name, parent, false);
            go.AddComponent<Image>();
            var highlight = go.AddComponent<HighLightCard>();
            highlight.HighLight = Img(go, "HighLight");
            highlight.HighLight.SetActive(false);
            highlight.LowHighLight = Img(go, "LowHighLight");
            highlight.LowHighLight.SetActive(false);
            return go;
        }

        static GameObject BuyInPopUp(GameObject parent, TableManager table)
        {
            // BuyInPopUpScript and PopUpAnimationScript share the popup's object.
            var popup = Go("BuyInPopUp", parent, false);
            var buyIn = popup.AddComponent<BuyInPopUpScript>();
            popup.AddComponent<PopUpAnimationScript>();
            buyIn.HeaderText = Label(popup, "Header", "");
            Label(popup, "ChipsCaption", "Your chips:");
            buyIn.PlayMoneyChipsText = Label(popup, "PlayMoneyChips", "");
            Label(popup, "MinCaption", "Min:");
            buyIn.MinAmountText = Label(popup, "MinAmount", "");
            Label(popup, "MaxCaption", "Max:");
            buyIn.MaxAmountText = Label(popup, "MaxAmount", "");
            buyIn.BuyInScrollBar = Add<Slider>("BuyInScrollBar", popup);
            buyIn.ScrollFill_Image = Add<Image>("ScrollFill", buyIn.BuyInScrollBar.gameObject);
            // The slider's value is ignored; OnScrollValueChange is called with no argument.
            buyIn.BuyInScrollBar.onValueChanged.AddListener(v => buyIn.OnScrollValueChange());
            buyIn.BuyInScrollValueText = Label(popup, "BuyInScrollValue", "");
            buyIn.BuyInAmount_InputField = Add<InputField>("BuyInAmount", popup);
            // The amount field takes whole numbers only, and its handler runs when editing ends,
            // not on each key.
            buyIn.BuyInAmount_InputField.contentType = InputField.ContentType.IntegerNumber;
            buyIn.BuyInAmount_InputField.onEndEdit.AddListener(v => buyIn.OnInputFieldValueChanged());
            Button(popup, "Min", "Min", buyIn.OnMinButtonClick, "BuyInPopUpScript.OnMinButtonClick");
            Button(popup, "Max", "Max", buyIn.OnMaxButtonClick, "BuyInPopUpScript.OnMaxButtonClick");
            buyIn.BuyInTimerText = Label(popup, "Timer", "");
            // Done joins with the amount; the seat's hold countdown stops and the popup closes.
            Press(popup, "Done", "Done", () => { buyIn.OnDoneButtonClick(); table.StopCancellationCounter(); table.DisableBuyInPopUp(); });
            // Cancel gives the reserved seat back (the SeatCancellation reply closes the popup).
            Press(popup, "Cancel", "Cancel", () => { table.StopCancellationCounter(); table.SendSeatCancelRequest(); });
            return popup;
        }

        static void BuildBetting(GameObject canvas)
        {
            var go = Go("BettingOptions", canvas);
            // BettingOptionsManager holds every betting control built below.
            var betting = go.AddComponent<BettingOptionsManager>();

            betting.BettingOptionsPopUp = Go("BettingOptionsPopUp", go, false);
            betting.BettingOptionsPopUp.AddComponent<MoveAnimation>();
            betting.BettingTimerText = Label(betting.BettingOptionsPopUp, "Timer", "");
            // Hidden returns the button's GameObject, so the six action buttons are stored as
            // GameObjects and all start hidden.
            betting.Fold_Button = Hidden(Button(betting.BettingOptionsPopUp, "Fold", "Fold", betting.OnFoldClick, "BettingOptionsManager.OnFoldClick"));
            betting.Check_Button = Hidden(Button(betting.BettingOptionsPopUp, "Check", "Check", betting.OnCheckClick, "BettingOptionsManager.OnCheckClick"));
            betting.Call_Button = Hidden(Button(betting.BettingOptionsPopUp, "Call", "Call", betting.OnCallClick, "BettingOptionsManager.OnCallClick"));
            betting.Bet_Button = Hidden(Button(betting.BettingOptionsPopUp, "Bet", "Bet", betting.OnBetClick, "BettingOptionsManager.OnBetClick"));
            betting.Raise_Button = Hidden(Button(betting.BettingOptionsPopUp, "Raise", "Raise", betting.OnRaiseClick, "BettingOptionsManager.OnRaiseClick"));
            betting.All_In_Button = Hidden(Button(betting.BettingOptionsPopUp, "AllIn", "All In", betting.OnAllInClick, "BettingOptionsManager.OnAllInClick"));

            betting.RaisePopUp = Go("RaisePopUp", go, false);
            var raise = betting.RaisePopUp.AddComponent<RaisePopUpHandler>();
            // AmountPopUp lays out the raise popup and fills RaisePopUpHandler's fields through
            // out. Its return value, the timer text, goes to the manager as RaiseTimerText.
            betting.RaiseTimerText = AmountPopUp(betting.RaisePopUp, "RaisePopUpHandler", raise.OnScrollValueChange, raise.OnClickHalfPotBtn, raise.OnClickFullPotBtn, raise.OnClickAllInBtn,
                out raise.RaiseAmount_InputField, out raise.RaiseScrollBar, out raise.ScrollFill_Image, out raise.MinAmountText, out raise.MaxAmountText,
                out raise.halfPotButton, out raise.potButton, out raise.allInButton);
            // One press runs OnRaiseOkClick first, then DisableRaisePopUpOnOk.
            Press(betting.RaisePopUp, "Ok", "Raise", () => { betting.OnRaiseOkClick(); betting.DisableRaisePopUpOnOk(); });
            Button(betting.RaisePopUp, "Cancel", "Cancel", betting.CancelRaisePopUp, "BettingOptionsManager.CancelRaisePopUp");

            betting.BetPopUp = Go("BetPopUp", go, false);
            var bet = betting.BetPopUp.AddComponent<BetPopUpHandler>();
            // The bet popup uses the same layout; BetPopUpHandler's fields carry the same Raise
            // names.
            betting.BetTimerText = AmountPopUp(betting.BetPopUp, "BetPopUpHandler", bet.OnScrollValueChange, bet.OnClickHalfPotBtn, bet.OnClickFullPotBtn, bet.OnClickAllInBtn,
                out bet.RaiseAmount_InputField, out bet.RaiseScrollBar, out bet.ScrollFill_Image, out bet.MinAmountText, out bet.MaxAmountText,
                out bet.halfPotButton, out bet.potButton, out bet.allInButton);
            Press(betting.BetPopUp, "Ok", "Bet", () => { betting.OnBetOkClick(); betting.DisableBetPopUpOnOk(); });
            Button(betting.BetPopUp, "Cancel", "Cancel", betting.CancelBetPopUp, "BettingOptionsManager.CancelBetPopUp");

            // Auto-actions, offered while another player is to act.
            betting.AutoBetPopUp = Go("AutoBetPopUp", go, false);
            betting.AutoBetPopUp.AddComponent<MoveAnimation>();
            // All four auto toggles sit in AutoBetPopUp and report to the same handler.
            betting.AutoCheck_Fold_Toggle = AutoToggle(betting, "AutoCheckFold", "Check/Fold");
            betting.AutoCheck_Toggle = AutoToggle(betting, "AutoCheck", "Check");
            betting.AutoCall_Toggle = AutoToggle(betting, "AutoCall", "Call Any");
            betting.AutoFold_Toggle = AutoToggle(betting, "AutoFold", "Fold");
        }

        // The bet and raise popups: amount field, slider, limits, pot / half-pot / all-in presets, timer.
        static Text AmountPopUp(GameObject popup, string handler, Action scroll, Action halfPot, Action pot, Action allIn,
            out InputField amount, out Slider slider, out Image fill, out Text min, out Text max, out GameObject halfPotButton, out GameObject potButton, out GameObject allInButton)
        {
            // The popup itself gets the MoveAnimation.
            popup.AddComponent<MoveAnimation>();
            var timer = Label(popup, "Timer", "");
            Label(popup, "MinCaption", "Min:");
            min = Label(popup, "MinAmount", "");
            Label(popup, "MaxCaption", "Max:");
            max = Label(popup, "MaxAmount", "");
            slider = Add<Slider>("Slider", popup);
            fill = Add<Image>("ScrollFill", slider.gameObject);
            slider.onValueChanged.AddListener(v => scroll());
            amount = Add<InputField>("Amount", popup);
            // The amount field is read-only, unlike the buy-in field, so it cannot be typed into.
            amount.readOnly = true;
            // The preset buttons have empty labels. Their Wiring text is the handler name plus the
            // method, for example "BetPopUpHandler.OnClickFullPotBtn".
            halfPotButton = Button(popup, "HalfPot", "", halfPot, handler + ".OnClickHalfPotBtn").gameObject;
            potButton = Button(popup, "Pot", "", pot, handler + ".OnClickFullPotBtn").gameObject;
            allInButton = Button(popup, "AllIn", "", allIn, handler + ".OnClickAllInBtn").gameObject;
            // Returns the timer, the one control not passed back through out.
            return timer;
        }

        static Toggle AutoToggle(BettingOptionsManager betting, string name, string label)
        {
            var toggle = Add<Toggle>(name, betting.AutoBetPopUp);
            Label(toggle.gameObject, "Label", label);
            // The new value is dropped; OnToggleValueChanged is called with no argument, whichever
            // toggle changed.
            toggle.onValueChanged.AddListener(on => betting.OnToggleValueChanged());
            return toggle;
        }

        // A button wired to more than one action (as a scene's button can be): the player presses the button itself.
        static Button Press(GameObject parent, string name, string label, Action action)
        {
            // Passes an empty description to Button and then sets the Wiring entry itself; an Ok
            // button under RaisePopUp gets "RaisePopUp/Ok/Button.Press".
            var button = Button(parent, name, label, action, "");
            Wiring[button] = parent.name + "/" + name + "/Button.Press";
            return button;
        }

        static void Close(GameObject popup, string name, string label)
        {
            // The lambda captures popup, so each OK button hides only its own popup.
            Press(popup, name, label, () => popup.SetActive(false));
        }

        static GameObject Hidden(Button button)
        {
            // Hides the button and hands back its GameObject, for fields that take one.
            button.gameObject.SetActive(false);
            return button.gameObject;
        }

        static GameObject Place(GameObject parent, string name, float x, float y)
        {
            var go = Go(name, parent);
            // The z coordinate is always 0.
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        static GameObject Img(GameObject parent, string sprite)
        {
            // The Image's object is named after the sprite, so siblings made with the same sprite
            // share a name.
            var image = Add<Image>(sprite, parent);
            image.sprite = NamedSprite(sprite);
            return image.gameObject;
        }

        // Art is not here: a placeholder sprite that carries the name the art would have.
        static Sprite NamedSprite(string name)
        {
            // Both the texture and the sprite are given the name.
            var sprite = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }
    }
}
