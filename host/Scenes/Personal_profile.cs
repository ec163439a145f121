// Personal_profile scene: the profile form and play stats (InputFieldsValue) with its personal/game
// info tabs (UI_Manager_Personal), the profile's lobby connection (MyProfileServerConnection), the
// footer (LandingScreen_GetDetails, FooterController) with the friend-request popup, the toast, the
// card art and the device image picker.
using Kakera;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    /// <summary>
    /// Builds the Personal_profile scene in one static Build; the class keeps no state of its own
    /// between calls.
    /// </summary>
    public static class Personal_profileScene
    {
        public static void Build()
        {
            // The profile is opened from the lobby, which logs out and leaves the shared connection open
            // and the lobby room's name set; started here directly, the start leaves them so.
            if (!SmartFoxConnection.IsInitialized)
            {
                // Only reached when no shared connection exists yet; the client connects to the
                // address and port in ServerData.
                var sfs = new SmartFox();
                sfs.Connect(ServerData._ServerIP, ServerData._ServerPort);
                sfs.ProcessEvents();   // its CONNECTION event was the lobby's
                // A client is stored only if it reports connected after that one event pass.
                // Otherwise it is dropped, and Build carries on without a shared connection.
                if (sfs.IsConnected)
                    SmartFoxConnection.Connection = sfs;
            }
            // Only an unset name is replaced, so a name left by the lobby is kept.
            if (LandingScreenScript.TableName == null)
                LandingScreenScript.TableName = ZoneAndNavigationManager._LandingRoomName;

            var cardManager = Add<CardManagerScript>("CardManager");
            // The card art here is 52 sprites with one-based names: index 0 gets card1 and index
            // 51 gets card52.
            cardManager.CardList = new Sprite[52];
            for (int i = 0; i < 52; i++)
                cardManager.CardList[i] = Art("card" + (i + 1));
            cardManager.BackCardSprite = Art("card_back");

            // The picker and the connection script are made with no parent, outside the canvas.
            var picker = Add<Unimgpicker>("ImgPicker");
            var connection = Add<MyProfileServerConnection>("MyProfileServerConnection");

            var canvas = Go("Canvas");
            var profile = Add<InputFieldsValue>("ProfileScreen", canvas);
            var tabs = Add<UI_Manager_Personal>("Tabs", canvas);
            // ImgPicker takes the picker's GameObject, not the Unimgpicker component.
            profile.ImgPicker = picker.gameObject;

            var header = Go("Header", canvas);
            // Back passes the scene name LandingScreen to SendLogoutRequest; Logout calls
            // DisconnectConnection with no argument.
            Button(header, "Back", "Back", () => profile.SendLogoutRequest("LandingScreen"), "InputFieldsValue.SendLogoutRequest LandingScreen");
            Label(header, "Title", "My Profile");
            Button(header, "Logout", "Logout", profile.DisconnectConnection, "InputFieldsValue.DisconnectConnection");

            var personalTab = Button(tabs.gameObject, "PersonalInfoButton", "Personal Info", tabs.OnPersonalInfoButtonClick, "UI_Manager_Personal.OnPersonalInfoButtonClick");
            // Each tab's back image is a child of its own button, and both get the same
            // tab_selected sprite.
            tabs.PersonalInfoBack = Add<Image>("PersonalInfoBack", personalTab.gameObject).gameObject;
            tabs.PersonalInfoBack.GetComponent<Image>().sprite = Art("tab_selected");
            var gameTab = Button(tabs.gameObject, "GameInfoButton", "Game Info", tabs.OnGameInfoButtonClick, "UI_Manager_Personal.OnGameInfoButtonClick");
            tabs.GameInfoBack = Add<Image>("GameInfoBack", gameTab.gameObject).gameObject;
            tabs.GameInfoBack.GetComponent<Image>().sprite = Art("tab_selected");

            // Personal info: the form.
            var form = Go("Content_Personal_Profile", canvas);
            tabs.Content_Personal_Profile = form;
            profile.profilePic_profileEdit = Add<Image>("ProfilePic", form);
            profile.profilePic_profileEdit.sprite = Art("default_avatar");
            Button(form, "ChangePicture", "Change picture", profile.OnClickUploadProfilePic, "InputFieldsValue.OnClickUploadProfilePic");
            // NameOfField collects only the three starred labels, in the order First Name, User
            // Name, Email. The last name, mobile and dropdown fields have no label in it.
            profile.NameOfField.Add(Label(form, "FirstNameLabel", "First Name*"));
            profile.FirstName = Add<InputField>("FirstName", form);
            // FirstName reports both every edit and the end of editing, each to a separate
            // handler.
            profile.FirstName.onValueChanged.AddListener(_ => profile.OnValueCVhangeFirstName());
            profile.FirstName.onEndEdit.AddListener(_ => profile.OnEndEditFirstName());
            profile.lastName = Add<InputField>("LastName", form);
            profile.NameOfField.Add(Label(form, "UserNameLabel", "User Name*"));
            profile.userName = Add<InputField>("UserName", form);
            profile.NameOfField.Add(Label(form, "EmailLabel", "Email*"));
            profile.Email = Add<InputField>("Email", form);
            profile.MobileNo = Add<InputField>("MobileNo", form);
            // PhoneNumber and MobileNo refer to the same InputField, so a change through either
            // name shows in both.
            profile.PhoneNumber = profile.MobileNo;
            profile.Gender = Add<Dropdown>("Gender", form);
            profile.Address = Add<InputField>("Address", form);
            profile.Country = Add<Dropdown>("Country", form);
            // Country, state and City each call their own handler when the selection changes.
            profile.Country.onValueChanged.AddListener(_ => profile.OnCountryChange());
            profile.state = Add<Dropdown>("State", form);
            profile.state.onValueChanged.AddListener(_ => profile.OnStateChange());
            profile.City = Add<Dropdown>("City", form);
            profile.City.onValueChanged.AddListener(_ => profile.OnChangeCity());
            profile.ZipCode = Add<InputField>("ZipCode", form);
            profile.Language = Add<Dropdown>("Language", form);
            profile.Currency = Add<Dropdown>("Currency", form);
            profile.RecoveryQuestion = Add<Dropdown>("RecoveryQuestion", form);
            profile.RecoveryAnswer = Add<InputField>("RecoveryAnswer", form);
            // The recovery answer is masked like a password while it is typed.
            profile.RecoveryAnswer.contentType = InputField.ContentType.Password;
            Button(form, "Save", "Save", profile.SaveButtonClick, "InputFieldsValue.SaveButtonClick");

            // Game info: the play stats and the best winning hand.
            var stats = Go("GamePanelInfo", canvas, false);
            // The stats panel is given to the tab manager, and its labels to the profile script.
            tabs.GamePanelInfo = stats;
            profile.Hands_played = Label(stats, "Hands_played", "");
            profile.Hands_Won = Label(stats, "Hands_Won", "");
            profile.BiggestPotWon = Label(stats, "BiggestPotWon", "");
            profile.Sit_N_Go_Won = Label(stats, "Sit_N_Go_Won", "");
            profile.Multiple_Won = Label(stats, "Multiple_Won", "");
            profile.Chips = Label(stats, "Chips", "");
            profile.Real_Money = Label(stats, "Real_Money", "");
            profile.Location = Label(stats, "Location", "");
            Label(stats, "BestHandLabel", "Best winning hand");
            profile.OpenCard = Go("OpenCard", stats);
            // Five image slots for the best hand sit under OpenCard; CloseCard holds a single back
            // image.
            profile.Cards = new Image[5];
            for (int i = 0; i < 5; i++)
                profile.Cards[i] = Add<Image>("Card" + (i + 1), profile.OpenCard);
            profile.CloseCard = Go("CloseCard", stats);
            // The back image uses the same Sprite object the card manager holds, not a copy.
            Add<Image>("BackCard", profile.CloseCard).sprite = cardManager.BackCardSprite;

            profile.Loader = Go("Loader", canvas, false);
            Label(profile.Loader, "LoaderText", "Loading...");

            // Footer: balances and level (over SmartFox), players online, friend-request badge.
            var footer = Go("Footer", canvas);
            // Both footer scripts live on the footer object.
            var details = footer.AddComponent<LandingScreen_GetDetails>();
            var footerController = footer.AddComponent<FooterController>();
            footerController.ProfilePic = Add<Image>("FooterProfilePic", footer);
            // Each chained assignment gives one Text to both scripts: the RealMoney label is
            // details.RealMoney and footerController.RealMoneyText at once. Whichever script
            // writes last sets what is shown.
            details.RealMoney = footerController.RealMoneyText = Label(footer, "RealMoney", "");
            details.VirtualMoney = footerController.VirtualMoneyText = Label(footer, "VirtualMoney", "");
            details.UserLevel = footerController.UserLevel = Label(footer, "UserLevel", "");
            // The online-players count is shown in the footer but held by the connection script,
            // which sits outside the canvas.
            connection.CurrentOnlinePlayer = Label(footer, "OnlinePlayers", "");
            var badge = Go("FriendRequestNotificationIcon", footer, false);
            Button(badge, "Badge", "Friend requests", footerController.OnClickFriendRequestNotification, "FooterController.OnClickFriendRequestNotification");
            // The counter label starts at 0 and sits inside the badge, beside the badge's button.
            footerController.NumberOfFriendRequest = Label(badge, "NumberOfFriendRequest", "0");
            footerController.FriendRequestNotificationIcon = badge;
            var settings = Go("SettingPopUp", canvas, false);
            // The settings popup's name label, proxy field and three toggles are all held by the
            // footer controller.
            footerController.SettingPopUp = settings;
            footerController.PlayerName = Label(settings, "PlayerName", "");
            footerController.Proxy = Add<InputField>("Proxy", settings);
            footerController.SoundBtn = Add<Toggle>("SoundBtn", settings);
            footerController.VibrationBtn = Add<Toggle>("VibrationBtn", settings);
            footerController.DailyBonusNotificationBtn = Add<Toggle>("DailyBonusNotificationBtn", settings);

            // The pending friend requests, one row each (name, accept, reject).
            var popup = Go("NotificationPopUp", canvas, false);
            // The handler lives on the popup object, and its rows go under Content.
            var requests = popup.AddComponent<PendingFriendRequestHandler>();
            footerController.NotificationPopUp = popup;
            Label(popup, "Title", "Friend requests");
            requests.ContentParent = Go("Content", popup);
            Button(popup, "Close", "Close", footerController.OnClickHideBtnFriendRequestPopUp, "FooterController.OnClickHideBtnFriendRequestPopUp");
            // The request row is a prefab with a Name label and Accept and Reject buttons; no
            // listeners are added to those buttons here.
            var row = EngineHost.CreatePrefab("RequestItem");
            Label(row, "Name", "");
            Label(Add<Button>("Accept", row).gameObject, "Text", "Accept");
            Label(Add<Button>("Reject", row).gameObject, "Text", "Reject");
            requests.RequestItemPrefab = row;

            // The toast panel and its text are children of the message manager's own object.
            var toast = Add<MessageManager>("MessageManager", canvas);
            toast.ToastPanel = Go("ToastPanel", toast.gameObject, false);
            toast.ToastText = Label(toast.ToastPanel, "ToastText", "");
        }

        // A named sprite standing in for the scene's art.
        static Sprite Art(string name)
        {
            // Makes a 1x1 texture named after the art, with the sprite covering the whole texture
            // and its pivot at the centre. Only the texture carries the name; the sprite's own
            // name is not set here.
            return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        }
    }
}
