// LandingScreen scene (the lobby): the lobby connection (HoldEmTableConnectionResponse) with its
// response holders, LandingScreenScript, the centre panel with its money tabs, news and best scores,
// the footer with menu, settings and friend requests, the cash-table, tournament and sit-and-go
// panels, the get-chips panel with the store, and the deposit / cash-out popups. The private-table
// panel and form are added by BuildPrivateTables (host/Scenes/LandingScreenPrivate.cs).
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    public static partial class LandingScreenScene
    {
        // The core objects, for BuildPrivateTables (set before it runs).
        static GameObject Canvas, LobbyLoader;
        /// <summary>
        /// The connection script that the cash-table, sit-and-go and tournament panels, the
        /// confirmation popup and the loader are all hung on.
        /// </summary>
        static HoldEmTableConnectionResponse Lobby;
        static LandingScreenScript Landing;
        static CenterPanelManager_Landing Center;
        static FooterController Footer;
        static MenuSetting Menus;
        static MessageManager Messages;

        /// <summary>
        /// Called last in Build, once every static field that BuildPrivateTables reads has been
        /// assigned.
        /// </summary>
        static partial void BuildPrivateTables();

        /// <summary>
        /// Builds the lobby scene entirely in code. Managers are created first, then the Canvas and
        /// its panels, wiring each new UI object into the fields of the scripts that use it. The
        /// order matters: any object handed to a later field or handler must already exist. Panels
        /// that open later are made with Go's false flag. The last string of each Button call is
        /// that button's command in the click syntax of Commands.
        /// </summary>
        public static void Build()
        {
            // Four shared sprites: on/off for the footer's settings icons, and sortOn/sortOff for
            // both sort headers.
            var on = Art("On");
            var off = Art("Off");
            var sortOn = Art("SortOn");
            var sortOff = Art("SortOff");

            // ---- singletons ----
            var sound = Go("SoundHandler");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundManager>();
            Add<InternetConnection>("InternetConnection");
            // Set assigns a member by the name given in its second argument. The same pattern is
            // used for the store fields further down.
            Set(Add<ProfilePicManager>("ProfilePicManager"), "DefaultPic", Art("DefaultAvatar"));
            Messages = Add<MessageManager>("MessageManager");
            var iap = Add<IAPManager>("IAPManager");
            Menus = Add<MenuSetting>("MenuSetting");
            var holdEmParams = Add<HoldEmRequestParameters>("HoldEmRequestParameters");
            // One Responses object carries four response scripts. Only the table list and the
            // tournament info are kept, because later rows wire into them.
            var responses = Go("Responses");
            var tables = responses.AddComponent<GetGameTableInfoResponse>();
            responses.AddComponent<GetAllTournamentResponse>();
            var tournamentInfo = responses.AddComponent<TournamentInfoResponse>();
            responses.AddComponent<RegisterUnregisterResponse>();
            Landing = Add<LandingScreenScript>("LandingScreenScript");
            Lobby = Add<HoldEmTableConnectionResponse>("HoldEmTableConnectionResponse");
            // Lambdas below capture these locals, so they keep pointing at the objects made in
            // this run of Build even if a later run replaces the static fields.
            var lobby = Lobby;
            var landing = Landing;

            Canvas = Go("Canvas");

            // ---- header: online players ----
            var online = Go("Online", Canvas);
            Label(online, "Title", "Players online");
            // Lobby writes the online count into this label, which starts at "0".
            lobby.CurrentOnlinePlayer = Label(online, "Count", "0");

            // ---- centre panel: money tabs, lobby buttons, news, best scores ----
            Center = Add<CenterPanelManager_Landing>("CenterPanel", Canvas);
            var center = Center;
            // The command strings use the handler names exactly as spelled, OnTab2Clickk included,
            // so `click` finds the same method.
            center.Tab1 = Button(center.gameObject, "VirtualTab", "Virtual Money", center.OnTab1Click, "CenterPanelManager_Landing.OnTab1Click");
            center.Tab2 = Button(center.gameObject, "RealTab", "Real Money", center.OnTab2Clickk, "CenterPanelManager_Landing.OnTab2Clickk");
            center.ActiveSprite = Art("TabActive");
            center.InActiveSprite = Art("TabInactive");
            // The virtual-money tab starts visible and the real-money tab hidden.
            center.Tab1Content = Go("VirtualMoneyContent", center.gameObject);
            center.Tab2Content = Go("RealMoneyContent", center.gameObject, false);
            // Both tabs get the same lobby buttons, so each name such as PlayNow exists twice.
            // Find only counts active objects, and only one tab is active at a time, so the hidden
            // copies never make a name ambiguous.
            foreach (var content in new[] { center.Tab1Content, center.Tab2Content })
            {
                Button(content, "PlayNow", "Play Now", center.OnPlayNowClick, "CenterPanelManager_Landing.OnPlayNowClick");
                Button(content, "CashTables", "Cash Tables", center.OnHoldEmTableClick, "CenterPanelManager_Landing.OnHoldEmTableClick");
                Button(content, "Tournaments", "Tournaments", center.OnTournamentClick, "CenterPanelManager_Landing.OnTournamentClick");
                // Sit & Go has no handler on the centre panel. It calls the lobby with 0, and its
                // command carries "0" as the argument Click converts.
                Button(content, "SitAndGo", "Sit & Go", () => lobby.SendAllDropDownDataRequest(0), "HoldEmTableConnectionResponse.SendAllDropDownDataRequest 0");
                Button(content, "PrivateTables", "Private Tables", center.OnPrivateTableClick, "CenterPanelManager_Landing.OnPrivateTableClick");
                Button(content, "InviteFriends", "Invite Friends", center.OnInviteFriendsClick, "CenterPanelManager_Landing.OnInviteFriendsClick");
                Button(content, "HowToPlay", "How To Play", center.OnHowToPlayClick, "CenterPanelManager_Landing.OnHowToPlayClick");
            }
            // Deposit and Cash Out exist only in the real-money tab.
            Button(center.Tab2Content, "Deposit", "Deposit", center.OnClickDepositBtn, "CenterPanelManager_Landing.OnClickDepositBtn");
            Button(center.Tab2Content, "CashOut", "Cash Out", center.OnClickCashOutBtn, "CenterPanelManager_Landing.OnClickCashOutBtn");
            center.buyChipsButton = Button(center.gameObject, "BuyChips", "Get Chips", center.OnGetChipsClick, "CenterPanelManager_Landing.OnGetChipsClick").gameObject;

            var news = Go("News", center.gameObject);
            // The news headline is filled in later. ReadMore calls the landing script.
            landing.NewsHeaderText = Label(news, "Headline", "");
            Button(news, "ReadMore", "Read More", landing.OnNewsClick, "LandingScreenScript.OnNewsClick");

            // Each list gets three hidden score slots from ScoreSlots.
            var best = Add<BestScores>("BestScores", center.gameObject).gameObject;
            landing.BestWeekScores = ScoreSlots(Go("BestOfWeek", best), "Best of the week");
            landing.BestDayScores = ScoreSlots(Go("BestOfDay", best), "Best of the day");

            // ---- footer: balances, level, profile, friend requests, menu ----
            Footer = Add<FooterController>("Footer", Canvas);
            var footer = Footer;
            // The chained assignments make the footer and LandingScreen_GetDetails write into the
            // same Text objects for balances and level.
            var details = footer.gameObject.AddComponent<LandingScreen_GetDetails>();
            // The label is the user name as read once at build time. The profile picture Image
            // lives on the same button object.
            var profileButton = Button(footer.gameObject, "Profile", UserData.user_name, footer.OnPlayerProfileClick, "FooterController.OnPlayerProfileClick");
            footer.ProfilePic = profileButton.gameObject.AddComponent<Image>();
            // The balance holders sit under the footer but are referenced from the centre panel.
            // The real-money one starts hidden, like the real-money tab.
            center.virtualMoneyChips = Go("VirtualMoneyChips", footer.gameObject);
            footer.VirtualMoneyText = details.VirtualMoney = Label(center.virtualMoneyChips, "VirtualMoney", "");
            center.realMoneyChips = Go("RealMoneyChips", footer.gameObject, false);
            footer.RealMoneyText = details.RealMoney = Label(center.realMoneyChips, "RealMoney", "");
            footer.UserLevel = details.UserLevel = Label(Go("Level", footer.gameObject), "UserLevel", "");
            var badge = Button(footer.gameObject, "FriendRequests", "0", footer.OnClickFriendRequestNotification, "FooterController.OnClickFriendRequestNotification");
            // The friend-request badge is hidden at first. Its count label is fetched with
            // includeInactive true, because without it Unity skips children of an inactive object
            // and would return null.
            badge.gameObject.SetActive(false);
            footer.FriendRequestNotificationIcon = badge.gameObject;
            footer.NumberOfFriendRequest = badge.GetComponentInChildren<Text>(true);
            Button(footer.gameObject, "Menu", "Menu", footer.OnClickMenu, "FooterController.OnClickMenu");
            // Footer and lobby share the one MenuSetting.
            footer.menuSetting = Menus;
            lobby.menuSetting = Menus;
            footer.onSprite = on;
            footer.offSprite = off;

            // menu popup and the back button it enables
            footer.MenuPopUp = Go("MenuPopUp", Canvas, false);
            landing.MenuPanel = footer.MenuPopUp;
            Button(footer.MenuPopUp, "Profile", "My Profile", footer.OnPlayerProfileClick, "FooterController.OnPlayerProfileClick");
            // The button's own action does nothing. Its work is the PanelOpener attached once the
            // settings popup exists, and its command addresses that PanelOpener on the Settings
            // object.
            var settingsButton = Button(footer.MenuPopUp, "Settings", "Settings", () => { }, "Settings/PanelOpener.Open");
            Button(footer.MenuPopUp, "Store", "Store", iap.OpenStore, "IAPManager.OpenStore");
            Button(footer.MenuPopUp, "Logout", "Logout", lobby.DisconnectConnection, "HoldEmTableConnectionResponse.DisconnectConnection");
            // Starts hidden.
            landing.BackButton = Button(Canvas, "BackButton", "Back", landing.OnBackButtonClick, "LandingScreenScript.OnBackButtonClick").gameObject;
            landing.BackButton.SetActive(false);

            // settings popup (a page of the menu)
            footer.SettingPopUp = Go("SettingPopUp", Canvas, false);
            footer.PlayerName = Label(footer.SettingPopUp, "PlayerName", "");
            footer.Proxy = Add<InputField>("Proxy", footer.SettingPopUp);
            // All three toggles start on, each with the `on` icon, and call their footer handler
            // when changed.
            footer.SoundBtn = SettingToggle(footer.SettingPopUp, "Sound", "Sound", on, footer.OnValueChangeOfSoundBtn);
            footer.VibrationBtn = SettingToggle(footer.SettingPopUp, "Vibration", "Vibration", on, footer.OnValueChangeOfVibrationBtn);
            footer.DailyBonusNotificationBtn = SettingToggle(footer.SettingPopUp, "DailyBonus", "Daily bonus notification", on, footer.OnValueChangeOfDailyBonusNotification);
            // Close calls the same handler as the Menu button.
            Button(footer.SettingPopUp, "Close", "Close", footer.OnClickMenu, "FooterController.OnClickMenu");
            var opener = settingsButton.gameObject.AddComponent<PanelOpener>();
            opener.Panel = footer.SettingPopUp;
            // This listener is added in addition to the empty action, so a click opens the
            // settings page.
            settingsButton.onClick.AddListener(opener.Open);
            // The settings popup is the only page MenuSetting knows.
            Menus.Menus = new[] { footer.SettingPopUp };

            // profile panel
            footer.MyProfile = Go("MyProfile", Canvas, false);
            Label(footer.MyProfile, "Name", UserData.user_name);
            Button(footer.MyProfile, "Edit", "Edit Profile", landing.OnEditProfileClick, "LandingScreenScript.OnEditProfileClick");
            // Close calls the same handler as the Profile buttons that open this panel.
            Button(footer.MyProfile, "Close", "Close", footer.OnPlayerProfileClick, "FooterController.OnPlayerProfileClick");

            // friend requests popup; its rows: child 0 the name, 1 accept, 2 reject
            footer.NotificationPopUp = Go("NotificationPopUp", Canvas, false);
            var pending = footer.NotificationPopUp.AddComponent<PendingFriendRequestHandler>();
            Label(footer.NotificationPopUp, "Title", "Friend requests");
            pending.ContentParent = Go("Requests", footer.NotificationPopUp);
            // The Label call and the two Add calls below must keep this order, because the handler
            // reads rows by child index. The Accept and Reject buttons get no listener here.
            var requestRow = EngineHost.CreatePrefab("RequestItem");
            Label(requestRow, "Name", "");
            Label(Add<Button>("Accept", requestRow).gameObject, "Text", "Accept");
            Label(Add<Button>("Reject", requestRow).gameObject, "Text", "Reject");
            pending.RequestItemPrefab = requestRow;
            Button(footer.NotificationPopUp, "Close", "Close", footer.OnClickHideBtnFriendRequestPopUp, "FooterController.OnClickHideBtnFriendRequestPopUp");

            // ---- cash tables ----
            lobby.holdEmPanel = Go("HoldEmPanel", Canvas, false);
            var tableHeader = Go("Header", lobby.holdEmPanel);
            // SortButton returns the Image on each header button, the icon switched between sortOn
            // and sortOff.
            holdEmParams.NameSortImage = SortButton(tableHeader, "Name", holdEmParams.OnTableNameClick, "HoldEmRequestParameters.OnTableNameClick");
            holdEmParams.GameTypeSortImage = SortButton(tableHeader, "Game Type", holdEmParams.OnGameTypeClick, "HoldEmRequestParameters.OnGameTypeClick");
            holdEmParams.BlindsSortImage = SortButton(tableHeader, "Blinds", holdEmParams.OnBlindsClick, "HoldEmRequestParameters.OnBlindsClick");
            holdEmParams.BuyInSortImage = SortButton(tableHeader, "Buy In", holdEmParams.OnBuyInClick, "HoldEmRequestParameters.OnBuyInClick");
            holdEmParams.PlayersSortImage = SortButton(tableHeader, "Players", holdEmParams.OnPlayersClick, "HoldEmRequestParameters.OnPlayersClick");
            holdEmParams.sortOnSprite = sortOn;
            holdEmParams.sortOffSprite = sortOff;
            Button(lobby.holdEmPanel, "HideFull", "Hide Full Tables", holdEmParams.OnHideFullClick, "HoldEmRequestParameters.OnHideFullClick");
            tables.ContentParent = Go("Tables", lobby.holdEmPanel);
            // Row template: five column labels in this order, then a Join button with no listener
            // attached here.
            var tableRow = EngineHost.CreatePrefab("HoldEmTable");
            foreach (var column in new[] { "Name", "GameType", "Blinds", "BuyIn", "Players" })
                Label(tableRow, column, "");
            Label(Add<Button>("Join", tableRow).gameObject, "Text", "Join");
            tables.TableItemPrefab = tableRow;
            Button(lobby.holdEmPanel, "Back", "Back", lobby.OnHoldEmScreenBackButton, "HoldEmTableConnectionResponse.OnHoldEmScreenBackButton");

            // ---- tournaments ----
            lobby.tournamentPanel = Go("TournamentPanel", Canvas, false);
            var screen = lobby.tournamentPanel.AddComponent<TournamentScreenManager>();
            var sort = lobby.tournamentPanel.AddComponent<TournamenttRequestParameters>();
            var list = lobby.tournamentPanel.AddComponent<TournamentTableListManager>();
            screen.TournamentScreen = lobby.tournamentPanel;
            // The list is hidden inside a hidden panel. Show lists it only once both are active.
            lobby.tournamentSubPanel = Go("TournamentList", lobby.tournamentPanel, false);
            var tournamentHeader = Go("Header", lobby.tournamentSubPanel);
            // This header has its own "Name" button, as the cash-table header does. A path such as
            // "TournamentList/Header/Name" picks this one, while "Header/Name" ends both paths and
            // can match both when both are active.
            sort.NameSortImage = SortButton(tournamentHeader, "Name", sort.OnTableNameClick, "TournamenttRequestParameters.OnTableNameClick");
            sort.PotSortImage = SortButton(tournamentHeader, "Pot", sort.OnPotTypeClick, "TournamenttRequestParameters.OnPotTypeClick");
            sort.ReBuySortImage = SortButton(tournamentHeader, "Re-buy", sort.OnReBuyLimitClick, "TournamenttRequestParameters.OnReBuyLimitClick");
            sort.PlayerRegisteredSortImage = SortButton(tournamentHeader, "Players", sort.OnPlayerRegisteredClick, "TournamenttRequestParameters.OnPlayerRegisteredClick");
            sort.RegStatusSortImage = SortButton(tournamentHeader, "Registration", sort.OnRegStatusClick, "TournamenttRequestParameters.OnRegStatusClick");
            sort.TourStatusSortImage = SortButton(tournamentHeader, "Time", sort.OnTourStatusClick, "TournamenttRequestParameters.OnTourStatusClick");
            sort.FeeSortImage = SortButton(tournamentHeader, "Fee", sort.OnFeeClick, "TournamenttRequestParameters.OnFeeClick");
            sort.StartChipsSortImage = SortButton(tournamentHeader, "Chips", sort.OnStartChipsClick, "TournamenttRequestParameters.OnStartChipsClick");
            sort.PrizeSortImage = SortButton(tournamentHeader, "Prize", sort.OnPrizeClick, "TournamenttRequestParameters.OnPrizeClick");
            sort.StatusSortImage = SortButton(tournamentHeader, "Status", sort.OnStatusClick, "TournamenttRequestParameters.OnStatusClick");
            sort.sortOnSprite = sortOn;
            sort.sortOffSprite = sortOff;
            list.ContentParent = Go("Tournaments", lobby.tournamentSubPanel);
            // Starts as an empty list.
            list.TournamentEntryList = new System.Collections.Generic.List<TournamentItemController>();
            list.TournamentItemPrefab = TournamentRow();
            Button(lobby.tournamentPanel, "Back", "Back", screen.OnTournamentTableBackClick, "TournamentScreenManager.OnTournamentTableBackClick");

            // The detail view sits inside the tournament panel and starts hidden. The screen
            // manager sees it as TournamentInfoScreen.
            lobby.tournamentDetailPanel = Go("TournamentDetailPanel", lobby.tournamentPanel, false);
            screen.TournamentInfoScreen = lobby.tournamentDetailPanel;
            var detail = lobby.tournamentDetailPanel;
            tournamentInfo.TournamentImage = Add<Image>("Image", detail);
            tournamentInfo.TournamentNameText = Label(detail, "Name", "");
            tournamentInfo.DescriptionText = Label(detail, "Description", "");
            tournamentInfo.GameNameText = Label(detail, "Game", "");
            tournamentInfo.PotTypeText = Label(detail, "PotType", "");
            tournamentInfo.MoneyTypeText = Label(detail, "MoneyType", "");
            tournamentInfo.EntryFeeText = Label(detail, "EntryFee", "");
            tournamentInfo.StartingChipsText = Label(detail, "StartingChips", "");
            tournamentInfo.PrizePoolText = Label(detail, "PrizePool", "");
            tournamentInfo.PlayersText = Label(detail, "Players", "");
            tournamentInfo.MinPlayersText = Label(detail, "MinPlayers", "");
            tournamentInfo.ReBuyLimitText = Label(detail, "ReBuyLimit", "");
            tournamentInfo.RegistrationTimeText = Label(detail, "Registration", "");
            tournamentInfo.TournamentTimeText = Label(detail, "Time", "");
            tournamentInfo.StackChangeTimeText = Label(detail, "StackChange", "");
            tournamentInfo.SponsoredAmountText = Label(detail, "Sponsored", "");
            tournamentInfo.UnregisterAmountText = Label(detail, "UnregisterAmount", "");
            // Keeps the Register button's label rather than the button. The label is looked up
            // with includeInactive because the detail panel is inactive now.
            tournamentInfo.RegisterButtonText = Button(detail, "Register", "Register", tournamentInfo.OnClickRegisterButton, "TournamentInfoResponse.OnClickRegisterButton").GetComponentInChildren<Text>(true);
            Button(detail, "Back", "Back", screen.OnTournamentTableBackClick, "TournamentScreenManager.OnTournamentTableBackClick");

            // The tournament toast is separate from the MessageManager toast at the Canvas level.
            // Both are named "Toast", so "TournamentPanel/Toast" is needed to address this one.
            screen.ToastMessage = Go("Toast", lobby.tournamentPanel, false);
            screen.ToastMessage.AddComponent<ToastAnimator>();
            screen.ToastMessageText = Label(screen.ToastMessage, "Text", "");

            // ---- sit and go ----
            lobby.sitAndGoPanel = Go("SitAndGoPanel", Canvas, false);
            var sitAndGo = lobby.sitAndGoPanel;
            // Each dropdown starts with only its placeholder option. Its listener ignores the
            // chosen index and calls the lobby. Picking the option already selected changes
            // nothing and fires nothing.
            lobby.SelectPotType = Choice(sitAndGo, "PotType", "Select Pot Type");
            lobby.SelectPotType.onValueChanged.AddListener(_ => lobby.OnClickPotypeselection());
            lobby.SelectBlindType = Choice(sitAndGo, "BlindType", "Select Blind Type");
            lobby.SelectBlindType.onValueChanged.AddListener(_ => lobby.OnClickBlindType());
            // The four value labels are each named "Value" and told apart by their parent group.
            lobby.SelectChips = Label(Go("StartingChips", sitAndGo), "Value", "");
            lobby.Blind = Label(Go("Blinds", sitAndGo), "Value", "");
            lobby.BuyIn = Label(Go("EntryFee", sitAndGo), "Value", "");
            lobby.Prize = Label(Go("PrizePool", sitAndGo), "Value", "");
            lobby.BuyInScrollBar = Add<Slider>("FeeSlider", sitAndGo);
            // Any slider change calls the lobby handler. The slider's value itself is ignored by
            // the listener.
            lobby.BuyInScrollBar.onValueChanged.AddListener(_ => lobby.OnValueChangeOfBuyInSlider());
            Button(sitAndGo, "Play", "Register & Play", lobby.OnClickPLayInSit_Go, "HoldEmTableConnectionResponse.OnClickPLayInSit_Go");
            // Back calls CloseTableMenus.
            Button(sitAndGo, "Back", "Back", lobby.CloseTableMenus, "HoldEmTableConnectionResponse.CloseTableMenus");

            // ---- get chips: buy (store) / free chips (invite links) ----
            center.GetChipsPanel = Go("GetChipsPanel", Canvas, false);
            var chips = center.GetChipsPanel.AddComponent<GetChipsPanel>();
            var chipsTabs = Go("Tabs", center.GetChipsPanel);
            // Each tab button gets an Image, the target for the ActiveTab and InactiveTab sprites.
            chips.BuyChips_Button = Button(chipsTabs, "BuyChipsTab", "Buy Chips", chips.OnClickBuyChipsButton, "GetChipsPanel.OnClickBuyChipsButton");
            chips.BuyChips_Button.gameObject.AddComponent<Image>();
            chips.GetFreeChips_Button = Button(chipsTabs, "GetFreeChipsTab", "Get Free Chips", chips.OnClickGetFreeChips, "GetChipsPanel.OnClickGetFreeChips");
            chips.GetFreeChips_Button.gameObject.AddComponent<Image>();
            chips.ActiveTab = Art("TabActive");
            chips.InactiveTab = Art("TabInactive");
            // The Buy Chips content starts visible and the free-chips content hidden. The Store
            // object inside it starts hidden too.
            chips.BuyChipsComponent = Go("BuyChips", center.GetChipsPanel);
            chips.BuyChipsComponent.AddComponent<StoreScreen>();
            var store = Go("Store", chips.BuyChipsComponent, false);
            // The IAP manager's store panel, item container and row template are assigned by
            // member name.
            Set(iap, "buyChipsPanel", store);
            Set(iap, "buyChipsContainer", Go("Items", store));
            Set(iap, "buyChipsPrefab", StoreRow());
            chips.GetFreeChipsComponent = Go("GetFreeChips", center.GetChipsPanel, false);
            var free = chips.GetFreeChipsComponent;
            Label(free, "Message", "Share a link with your friends and get free chips");
            // First_URL and Scnd_URL hold the two link labels, each followed by its Copy button.
            chips.First_URL = Label(free, "FirstLink", "https://example.com/invite/android");
            Button(free, "CopyFirst", "Copy", chips.OnClick_First_Copy_Btn, "GetChipsPanel.OnClick_First_Copy_Btn");
            chips.Scnd_URL = Label(free, "SecondLink", "https://example.com/invite/ios");
            Button(free, "CopySecond", "Copy", chips.OnClick_Scnd_Copy_Btn, "GetChipsPanel.OnClick_Scnd_Copy_Btn");
            Button(free, "InviteFriends", "Invite Friends", chips.OnClickInviteFriends, "GetChipsPanel.OnClickInviteFriends");
            Button(center.GetChipsPanel, "Back", "Back", chips.OnClickBackButton, "GetChipsPanel.OnClickBackButton");

            // ---- deposit / cash out ----
            center.DepositPopUp = InfoPopUp("DepositPopUp", "Deposits are made on the website.");
            center.CashOutPopUp = InfoPopUp("CashOutPopUp", "Cash-outs are made on the website.");

            // ---- full news, confirmation, loader, toast ----
            landing.FullNewsPanel = Go("FullNewsPanel", Canvas, false);
            // FullNews fills the image, header and text and closes the panel.
            var fullNews = landing.FullNewsPanel.AddComponent<FullNews>();
            fullNews.NewsImage = Add<Image>("Image", landing.FullNewsPanel);
            fullNews.FullNewsHeader = Label(landing.FullNewsPanel, "Header", "");
            fullNews.FullNewsText = Label(landing.FullNewsPanel, "Text", "");
            Button(landing.FullNewsPanel, "Close", "Close", fullNews.OnClickCloseFullNews, "FullNews.OnClickCloseFullNews");

            // The confirmation popup belongs to the lobby, but its Yes and No call the landing
            // script's remove-friend handlers.
            lobby.ConfirmPopUp = Go("ConfirmPopUp", Canvas, false);
            lobby.ConformationText = Label(lobby.ConfirmPopUp, "Message", "");
            Button(lobby.ConfirmPopUp, "Yes", "Yes", landing.OnClickRemoveFriendYes, "LandingScreenScript.OnClickRemoveFriendYes");
            Button(lobby.ConfirmPopUp, "No", "No", landing.OnClickRemoveFriendNo, "LandingScreenScript.OnClickRemoveFriendNo");

            // LobbyLoader and lobby.Loader are the same hidden object.
            LobbyLoader = lobby.Loader = Go("Loader", Canvas, false);
            Label(lobby.Loader, "Text", "Loading...");

            // MessageManager's toast sits directly under the Canvas and starts hidden.
            Messages.ToastPanel = Go("Toast", Canvas, false);
            Messages.ToastText = Label(Messages.ToastPanel, "Text", "");

            // Last, so that every static field it reads has been assigned.
            BuildPrivateTables();
        }

        /// <summary>
        /// A 1x1 texture named after the argument, wrapped in a sprite covering it with a centred
        /// pivot. Every call makes a new one, so the two Art("TabActive") calls give two different
        /// sprites.
        /// </summary>
        static Sprite Art(string name) =>
            Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

        /// <summary>
        /// Adds a title and three hidden slots named Player1 to Player3, each with a picture, name,
        /// level text and level image. The returned array follows that order.
        /// </summary>
        static AssignScoreComponent[] ScoreSlots(GameObject parent, string title)
        {
            Label(parent, "Title", title);
            var slots = new AssignScoreComponent[3];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = Add<AssignScoreComponent>("Player" + (i + 1), parent);
                slots[i].PlayerImage = Add<Image>("Picture", slots[i].gameObject);
                slots[i].PlayerName = Label(slots[i].gameObject, "Name", "");
                slots[i].LevelName = Label(slots[i].gameObject, "Level", "");
                slots[i].LevelImage = Add<Image>("LevelImage", slots[i].gameObject);
                slots[i].gameObject.SetActive(false);
            }
            return slots;
        }

        // A settings toggle: on, with its label and the icon the handler changes.
        static Toggle SettingToggle(GameObject parent, string name, string label, Sprite icon, UnityEngine.Events.UnityAction changed)
        {
            var toggle = Add<Toggle>(name, parent);
            // isOn is set before the listener is added, so building the toggle does not call the
            // handler.
            toggle.isOn = true;
            Label(toggle.gameObject, "Label", label);
            Add<Image>("Icon", toggle.gameObject).sprite = icon;
            toggle.onValueChanged.AddListener(_ => changed());
            return toggle;
        }

        // A sort column header: the button and its sort icon.
        static Image SortButton(GameObject header, string label, System.Action action, string command)
        {
            // The object name drops spaces and hyphens while the label keeps them: "Game Type"
            // becomes GameType and "Re-buy" becomes Rebuy. The icon Image is added to the button's
            // own object.
            return Button(header, label.Replace(" ", "").Replace("-", ""), label, action, command).gameObject.AddComponent<Image>();
        }

        static Dropdown Choice(GameObject parent, string name, string placeholder)
        {
            var dropdown = Add<Dropdown>(name, parent);
            // The placeholder becomes option 0, and RefreshShownValue puts it in the caption.
            // `set` can then pick it by its text or by "0".
            dropdown.options.Add(new Dropdown.OptionData(placeholder));
            dropdown.RefreshShownValue();
            return dropdown;
        }

        // Tournament row: the Button (its label the name) and the other columns under "Details".
        static GameObject TournamentRow()
        {
            // The whole row is the Button, wired straight to the item's OnItemClick. The name
            // label is a direct child and the other columns sit under Details. The Registered mark
            // starts hidden.
            var row = EngineHost.CreatePrefab("TournamentItem");
            var item = row.AddComponent<TournamentItemController>();
            var button = row.AddComponent<Button>();
            button.onClick.AddListener(item.OnItemClick);
            item.NameText = Label(row, "Name", "");
            var cols = Go("Details", row);
            item.StatusText = Label(cols, "Status", "");
            item.PotTypeText = Label(cols, "PotType", "");
            item.ReBuyText = Label(cols, "ReBuy", "");
            item.PlayersText = Label(cols, "Players", "");
            item.RegStatusText = Label(cols, "Registration", "");
            item.TourStatusText = Label(cols, "Time", "");
            item.FeeText = Label(cols, "Fee", "");
            item.StartChipsText = Label(cols, "StartChips", "");
            item.PrizeText = Label(cols, "Prize", "");
            item.RegisteredMark = Go("Registered", cols, false);
            Label(item.RegisteredMark, "Text", "Registered");
            return row;
        }

        static GameObject StoreRow()
        {
            // Store row: the entry's fields are set by name, the bonus group starts hidden, and
            // RowButton adds a Buy button for entry.BuyItem.
            var row = EngineHost.CreatePrefab("BuyChipsEntry");
            var entry = row.AddComponent<BuyChipsEntry>();
            Set(entry, "chipsAmountText", Label(row, "Chips", ""));
            var bonus = Go("Bonus", row, false);
            Set(entry, "bonusImg", bonus);
            Set(entry, "bonusChipsAmountText", Label(bonus, "BonusChips", ""));
            Set(entry, "priceText", Label(row, "Price", ""));
            RowButton(row, "Buy", entry.BuyItem);
            return row;
        }

        static GameObject InfoPopUp(string name, string message)
        {
            // Both info popups carry their own PopUpAnimationScript, so the command names the
            // popup. Without that prefix Find would report several and pick none.
            var popUp = Go(name, Canvas, false);
            var hide = popUp.AddComponent<PopUpAnimationScript>();
            Label(popUp, "Message", message);
            Button(popUp, "Close", "Close", hide.HidePopUpAnimation, name + "/PopUpAnimationScript.HidePopUpAnimation");
            return popUp;
        }
    }

    // Stands in for a button wired in the scene to GameObject.SetActive(true) of another object
    // (the menu's Settings button opens the settings page).
    public class PanelOpener : MonoBehaviour
    {
        /// <summary>
        /// The object Open activates. It must be assigned before the button is clicked.
        /// </summary>
        public GameObject Panel;

        /// <summary>
        /// Activates Panel, and runs when the menu's Settings button is clicked.
        /// </summary>
        public void Open()
        {
            Panel.SetActive(true);
        }
    }
}
