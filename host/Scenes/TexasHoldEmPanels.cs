// TexasHoldEm scene, its panels (the core table is in TexasHoldEm.cs): table stats and game stats, chat, smileys,
// settings, add chips and rebuy, another player's profile and friend requests, tournament popups, connection lost,
// active tables; and the scene's CheckAppSuspension.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    public static partial class TexasHoldEmScene
    {
        // The smiley picker's names; SmilesHandler shows the sprite named as the server's file name ("wink.png" -> "wink").
        static readonly string[] SmileyNames = { "happy", "laugh", "wink", "sad", "angry", "cool" };

        // Stands in for the animator controller of a sliding panel: its "Open" state shows Content, else it is hidden.
        public class SlidingPanel : MonoBehaviour
        {
            public Animator Animator;
            public GameObject Content;
            void Update() { Content.SetActive(Animator.GetBool("Open")); }
        }

        static partial void BuildPanels()
        {
            var canvas = GameObject.Find("Canvas");
            var conn = Object.FindObjectOfType<ConnectionAndResponseScript>();
            var table = Object.FindObjectOfType<TableManager>();
            var betting = Object.FindObjectOfType<BettingOptionsManager>();

            if (Object.FindObjectOfType<CheckAppSuspension>() == null)
                Add<CheckAppSuspension>("CheckAppSuspension");

            var menu = Go("TableMenu", canvas);

            // The table stats log (built with the table; its Animator's "Open" decides whether it is in view) and game stats.
            var statsToggle = Button(menu, "TableStatsButton", "Stats", table.ToggleTableStats, "TableManager.ToggleTableStats");
            var slide = statsToggle.gameObject.AddComponent<SlidingPanel>();
            slide.Animator = table.tableStatsAnimator;
            slide.Content = table.tableStatsText.gameObject;
            table.tableStatsText.gameObject.SetActive(false);

            var gameStats = Go("GameStatsPanel", canvas, false);
            Label(gameStats, "Title", "Game stats");
            var list = Go("List", gameStats);
            var potCommission = Go("PotComission", list);
            Label(potCommission, "Name", "Pot Comission");
            Label(potCommission, "Amount", "");
            var totalPot = Go("TotalPot", list);
            Label(totalPot, "Name", "Total pot");
            var totalPotText = Label(totalPot, "Amount", "");
            Go("Footer", list);
            var playerEntry = EngineHost.CreatePrefab("PlayerEntry");
            Label(playerEntry, "Name", "");
            Label(playerEntry, "Bet", "");
            var stats = gameStats.AddComponent<GameStats>();
            Set(stats, "potComissionEntry", potCommission);
            Set(stats, "listContainer", list.transform);
            Set(stats, "playerEntry", playerEntry);
            Set(stats, "totalPotText", totalPotText);
            Close(gameStats, "Close", "Close");
            conn.gameStatsButton = Press(menu, "GameStatsButton", "Game stats", () => gameStats.SetActive(true)).gameObject;
            conn.gameStatsButton.SetActive(false);

            // Chat: the buttons show once seated; the window with the history of this table's messages.
            var chatButtons = Go("ChatButtons", canvas, false);
            Button(chatButtons, "MessageIcon", "Chat", betting.OnClickMessageIcon, "BettingOptionsManager.OnClickMessageIcon");
            Button(chatButtons, "SmileIcon", "Smileys", betting.OnClickSmiles, "BettingOptionsManager.OnClickSmiles");
            conn.chatButtons = chatButtons;

            var history = Go("ChatHistory", canvas, false);
            var sender = Go("MessageSender", canvas, false);
            sender.AddComponent<PopUpAnimationScript>();
            var previous = Label(sender, "PreviousMsg", "Previous messages");
            var message = Add<InputField>("Message", sender);
            Button(sender, "Send", "Send", betting.OnClickSendMessageButton, "BettingOptionsManager.OnClickSendMessageButton");
            Button(sender, "Close", "Close", betting.CloseMessageWindow, "BettingOptionsManager.CloseMessageWindow");
            betting.MessageSender = sender;
            betting.BG = history;
            betting.Message = message;
            betting.PreviousMsg = previous.gameObject;

            // Smileys: the picker, and the sprites each seat's SmilesHandler picks from.
            var smiles = Go("Smiles", canvas, false);
            var sprites = new Sprite[SmileyNames.Length];
            for (int i = 0; i < SmileyNames.Length; i++)
            {
                string name = SmileyNames[i];
                sprites[i] = NamedSprite(name);
                var pick = Button(smiles, name, "", () => conn.ShowSmilies(name), "ConnectionAndResponseScript.ShowSmilies " + name);
                pick.gameObject.AddComponent<Image>().sprite = sprites[i];
            }
            betting.Smiles = smiles;
            foreach (var seat in Seats(table))
                seat.GetComponent<SeatInfo>().Smile.GetComponent<SmilesHandler>().Smiles = sprites;

            // Settings: one popup; TableManager restores its toggles from PlayerPrefs, SettingBtnPopUp saves them.
            Button(menu, "SettingButton", "Settings", conn.OnClickSettingButton, "ConnectionAndResponseScript.OnClickSettingButton");
            var settings = Go("SettingPopUp", canvas, false);
            var setting = settings.AddComponent<SettingBtnPopUp>();
            setting.onSprite = NamedSprite("On");
            setting.offSprite = NamedSprite("Off");
            setting.SoundBtn = table.SoundBtn = Switch(settings, "Sound", setting.OnValueChangeOfSoundBtn);
            setting.VibrationBtn = table.VibrationBtn = Switch(settings, "Vibration", setting.OnValueChangeOfVibrationBtn);
            setting.ScreenShotBtn = table.ScreenShotBtn = Switch(settings, "ScreenShot", setting.OnValueChangeOfScreenShotBtn);
            setting.BlockChatBtn = table.BlockChatBtn = Switch(settings, "BlockChat", setting.OnValueChangeOfBlockChatBtn);
            setting.chatButtons = new List<GameObject> { chatButtons };
            Button(settings, "Close", "Close", conn.HideSettingPopUp, "ConnectionAndResponseScript.HideSettingPopUp");
            conn.SettingPopUp = settings;
            table.SettingPopup = settings;
            conn.TakeScreenShootButtopn = Button(canvas, "TakeScreenShotButton", "Screenshot", conn.OnClickTakeScreenShootButton,
                "ConnectionAndResponseScript.OnClickTakeScreenShootButton").gameObject;
            conn.TakeScreenShootButtopn.SetActive(false);

            // Add chips, within the limits of the last balance reply.
            conn.GetChips = Button(menu, "GetChipsButton", "Add chips", conn.OnClickAddMoneyButton, "ConnectionAndResponseScript.OnClickAddMoneyButton").gameObject;
            var addMoney = Go("AddMoneyPopUp", canvas, false);
            conn.accountBalanceInput = Add<InputField>("AccountBalance", addMoney);
            conn.addMoneySlider = Add<Slider>("AddMoneySlider", addMoney);
            conn.addMoneySlider.onValueChanged.AddListener(conn.SliderValueChanged);
            conn.requestAmountInput = Add<InputField>("RequestAmount", addMoney);
            Button(addMoney, "Add", "Add", conn.SendAddChipsRequest, "ConnectionAndResponseScript.SendAddChipsRequest");
            Button(addMoney, "Cancel", "Cancel", conn.OnClickHideAddMoneyButton, "ConnectionAndResponseScript.OnClickHideAddMoneyButton");
            conn.AddMoneyPopUp = addMoney;

            // Rebuy (tournaments): offered, or no longer possible.
            var rebuy = Go("ReBuyChipPopUp", canvas, false);
            Label(rebuy, "Message", "Do you want to rebuy chips?");
            Press(rebuy, "Rebuy", "Rebuy", () => { conn.OnClickOkForReBuyChips(); rebuy.SetActive(false); });
            Close(rebuy, "Close", "Close");
            conn.ReBuyChipPopUp = rebuy;
            var rebuyOver = Go("RebuyCompletedPopUp", canvas, false);
            Label(rebuyOver, "Message", "The rebuy period is over.");
            Close(rebuyOver, "Ok", "OK");
            conn.completReBuyChipPopUp = rebuyOver;

            // Inviting friends to the table (the "Invite" seat and the menu button open it).
            var invitePanel = Go("InviteFriendsPanel", canvas, false);
            Label(invitePanel, "Message", "Invite your friends to this table");
            Close(invitePanel, "Close", "Close");
            conn.InviteFriendsPanel = invitePanel;
            conn.InviteFriends = Press(menu, "InviteFriendsButton", "Invite", () => invitePanel.SetActive(true)).gameObject;

            // Another player's profile (tap on a seat's profile), with the add-friend button.
            var profile = Go("PlayerProfilePopUp", canvas, false);
            var playerInfo = Go("PlayerInfo", profile);
            var controller = playerInfo.AddComponent<InviteFriendProfileCotroller>();
            controller.ProfilePic = Add<Image>("ProfilePic", playerInfo);
            controller.GamePlayText = Label(playerInfo, "GamesPlayed", "");
            controller.GameWinText = Label(playerInfo, "GamesWon", "");
            controller.BiggestWinText = Label(playerInfo, "BiggestWin", "");
            controller.SitAndGoText = Label(playerInfo, "SitAndGoWon", "");
            controller.RealMoneyText = Label(playerInfo, "RealMoney", "");
            controller.GameMoneyText = Label(playerInfo, "GameMoney", "");
            controller.LocationText = Label(playerInfo, "Location", "");
            controller.BestWinningCardText = Label(playerInfo, "BestWinningCard", "");
            controller.AddFriendButton = Add<Button>("AddFriendButton", playerInfo);
            controller.AddFriendButtonText = Label(controller.AddFriendButton.gameObject, "Text", "Add Friend");
            Wiring[controller.AddFriendButton] = "PlayerInfo/AddFriendButton/Button.Press";   // the controller adds its listener
            Close(profile, "Close", "Close");
            conn.InviteFriedProfileInfo = profile;
            conn.PlayerInfo = playerInfo;
            conn.InviteFriendProfile = profile;

            // Pending friend requests: the icon with its count badge, and the popup with a row per request.
            var requests = Button(menu, "FriendRequests", "Requests", conn.OnClickPendingFriendRequest, "ConnectionAndResponseScript.OnClickPendingFriendRequest");
            var badge = Go("Badge", requests.gameObject, false);
            conn.PendingFriendRequestNoti = badge;
            conn.RequestNumbers = Label(badge, "RequestNumbers", "0");
            var pending = Go("PendingFriendRequestPopUp", canvas, false);
            Label(pending, "Title", "Friend requests");
            var handlerOfRequests = pending.AddComponent<PendingFriendRequestHandler>();
            handlerOfRequests.ContentParent = Go("Content", pending);
            var row = EngineHost.CreatePrefab("RequestItem");
            Label(row, "Name", "");
            Label(Add<Button>("Accept", row).gameObject, "Text", "Accept");
            Label(Add<Button>("Reject", row).gameObject, "Text", "Reject");
            handlerOfRequests.RequestItemPrefab = row;
            conn.PendingFriendRequestPopUp = pending;

            // Tournament end: won (anyone's win) or knocked out; both leave the table.
            var won = Go("TournamentWinnerPopUp", canvas, false);
            conn.tournamentWinnerPopupText = Label(won, "Message", "");
            Button(won, "Ok", "OK", conn.LogOutTournamentUser, "ConnectionAndResponseScript.LogOutTournamentUser");
            conn.tournamentWinnerPopup = won;
            var lost = Go("TournamentLostPopUp", canvas, false);
            Label(lost, "Message", "You are out of the tournament.");
            Button(lost, "Leave", "Leave", conn.LogOutTournamentUser, "ConnectionAndResponseScript.LogOutTournamentUser");
            Close(lost, "Watch", "Watch");
            conn.tournamentLostPopup = lost;

            // Leaving the table, and the connection lost notice (LoginScene follows).
            Button(menu, "LeaveButton", "Leave table", conn.SendLogoutRequest, "ConnectionAndResponseScript.SendLogoutRequest");
            conn.connectionLostPopup = Go("ConnectionLostPopUp", canvas, false);
            Label(conn.connectionLostPopup, "Message", "Connection lost. Please log in again.");

            // The tables this player is active on.
            var active = Object.FindObjectOfType<ActiveTableNameResponse>();
            if (active != null)
            {
                var activePopUp = Go("ActiveTablesPopUp", canvas, false);
                active.ActiveTablesMessageText = Label(activePopUp, "Message", "");
                active.ActiveTablesText = Label(activePopUp, "Tables", "");
                Button(activePopUp, "Ok", "OK", active.OnClickOk, "ActiveTableNameResponse.OnClickOk");
                active.ActiveTablesPopUp = activePopUp;
            }
        }

        static IEnumerable<GameObject> Seats(TableManager table)
        {
            foreach (var list in new[] { table.SeatListOfNine, table.SeatListOfFive })
                if (list != null)
                    foreach (var seat in list)
                        if (seat != null) yield return seat;
        }

        // A toggle of the settings popup (on as Unity makes them; TableManager sets it from PlayerPrefs), its image shows on/off.
        static Toggle Switch(GameObject parent, string name, UnityEngine.Events.UnityAction changed)
        {
            var toggle = Add<Toggle>(name, parent);
            toggle.gameObject.AddComponent<Image>();
            Label(toggle.gameObject, "Label", name);
            toggle.isOn = true;
            toggle.onValueChanged.AddListener(on => changed());
            return toggle;
        }
    }
}
