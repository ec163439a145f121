/*
 * Tests the lobby (landing) scene end to end through the Game harness. Each test starts a game
 * from the scene name and its reply files and waits for the footer to draw. It then sends "click"
 * and "set" commands through Do, reads the drawn tree through Show, and checks log lines, the
 * server log and static game state such as UserData, ZoneAndNavigationManager, SmartFoxConnection
 * and PlayerPrefs. Until polls a condition and returns whether it became true in time, so Until(()
 * => false, n) just lets the game run for the whole timeout. Every game is disposed by its using
 * block.
 */
using System.Linq;
using Firebase.Messaging;
using OnePF;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    // The lobby from the start, logged in and joined (the footer reply drawn).
    static Game Lobby(params string[] more)
    {
        // The reply files always start with lobby.json and then add the extras, so
        // Lobby("lobby-full.json") passes { "lobby.json", "lobby-full.json" }.
        var g = new Game("LandingScreen", new[] { "lobby.json" }.Concat(more).ToArray());
        // Every test begins only after the footer shows the virtual balance, which means login and
        // the lobby join have finished.
        Assert.True(Shows(g, "VirtualMoney: \"12000\""));
        return g;
    }

    /// <summary>
    /// All texts must appear in the same snapshot from Show, and the snapshot is taken again on
    /// each poll until that holds or Until gives up.
    /// </summary>
    static bool Shows(Game g, params string[] texts) => g.Until(() => { var s = g.Show(); return texts.All(s.Contains); });

    /// <summary>
    /// Scene loads get a 30 timeout, since a load is slower than a redraw.
    /// </summary>
    static bool Loaded(Game g, string scene) => g.Until(() => EngineHost.LoadedScene == scene, 30);

    // Connect, log into the landing zone, join the lobby: footer balances, level, online count.
    [Fact]
    public void EnterLobby()
    {
        using (var g = Lobby())
        {
            // The online count arrives after the balances, so it is polled rather than read from
            // the first snapshot.
            Assert.True(Shows(g, "Count: \"1\""));
            Assert.Contains("UserLevel: \"Gold\"", g.Show());
            // The real balance is kept as the string "250.5", while the real tab shows it as "$
            // 250.5".
            Assert.Equal("250.5", UserData.real_money);
            Assert.Equal(1, UserData.OnlinePlayer);
            Assert.True(g.Logged("Joining lobby room : Lobby"));
        }
    }

    // The money tabs switch panels, GameMoneytype, news and best scores; the list then asks for that money.
    [Fact]
    public void MoneyTabs()
    {
        using (var g = Lobby())
        {
            Assert.True(Shows(g, "Name: \"carol\"", "Name: \"bob\"", "Headline: \"Free chips weekend\""));
            Assert.Equal("Virtual Money", LandingScreenScript.GameMoneytype);

            // Do is asserted to return an empty string, which these tests take as the command
            // having been accepted.
            Assert.Equal("", g.Do("click CenterPanelManager_Landing.OnTab2Clickk"));
            Assert.True(Shows(g, "Name: \"frank\"", "Name: \"dave\"", "Headline: \"Deposit bonus\""));
            // One snapshot serves all the checks below, so the present and absent texts describe
            // the same drawn state.
            var show = g.Show();
            Assert.Equal("Real Money", LandingScreenScript.GameMoneytype);
            Assert.DoesNotContain("Name: \"bob\"", show);
            Assert.Contains("RealMoney: \"$ 250.5\"", show);
            Assert.DoesNotContain("VirtualMoneyContent", show);

            g.Do("click LandingScreenScript.OnNewsClick");
            Assert.Contains("Text: \"Your first deposit is matched up to $100.\"", g.Show());
            g.Do("click CenterPanelManager_Landing.OnHoldEmTableClick");
            // The table list request sent after the tab switch carries the money type of the
            // chosen tab.
            Assert.True(g.Logged("money_type: \"Real Money\""));

            // Back on the virtual tab, the switch to real money is offered again.
            var center = Object.FindObjectOfType<CenterPanelManager_Landing>();
            g.Do("click CenterPanelManager_Landing.OnTab1Click");
            Assert.True(center.realMoneyButton.activeSelf);
            Assert.False(center.virtualMoneyButton.activeSelf);
        }
    }

    // Cash tables drawn as rows; back reloads the lobby on the same connection; a row logs out and
    // loads the table with its room and seat count, keeping the connection.
    [Fact]
    public void CashTables()
    {
        using (var g = Lobby())
        {
            g.Do("click CenterPanelManager_Landing.OnHoldEmTableClick");
            Assert.True(Shows(g, "Players: \"4/9\""));
            Assert.Contains("Blinds: \"5/10\"", g.Show());
            // This reference is kept so that a later identity check can prove the same connection
            // object survives the trip back.
            var connection = SmartFoxConnection.Connection;

            g.Do("click HoldEmTableConnectionResponse.OnHoldEmScreenBackButton");
            // The first join happens on entering the lobby, so a count of 2 proves the back button
            // joined the lobby room again.
            Assert.True(g.Until(() => g.Log.Count(l => l == "Room Joined SuccessFully") == 2, 30));
            Assert.Equal("LandingScreen", EngineHost.LoadedScene);
            // Assert.Same compares references, so a reconnect that made a new connection object
            // would fail here.
            Assert.Same(connection, SmartFoxConnection.Connection);
            Assert.True(g.Logged("SmartFox IsInitialized"));

            Assert.True(Shows(g, "HoldEmTable3"));
            // The row is addressed by its object path, and its Join button is pressed directly.
            Assert.Equal("", g.Do("click HoldEmTable3/Join/Button.Press"));
            Assert.True(Loaded(g, "TexasHoldEm"));
            // The room to join is taken from the row's data, not from the row's object name.
            Assert.Equal("HoldemTable3", ZoneAndNavigationManager._RoomToJoin);
            Assert.Equal("LandingZone", ZoneAndNavigationManager._GamePlayZone);
            Assert.Equal(9, HoldEmTableConnectionResponse.TotalTableSeat);
            Assert.True(connection.IsConnected);
        }
    }

    // Tournaments: sorting, details, register (message, list refreshed, no move while not running),
    // then the running one's table name takes the player to the tournament table.
    [Fact]
    public void Tournaments()
    {
        using (var g = Lobby())
        {
            g.Do("click CenterPanelManager_Landing.OnTournamentClick");
            Assert.True(Shows(g, "TournamentItem2: button \"Night Owl\""));
            g.Do("click TournamenttRequestParameters.OnFeeClick");
            // Changing the sort makes the client fetch the list again, so the second "Assigned"
            // log line marks the sorted reply.
            Assert.True(g.Until(() => g.Log.Count(l => l.StartsWith("GetAllTournamentResponse Assigned")) == 2, 30));
            // The Fee header now shows the SortOn image as its sort indicator.
            Assert.Contains("Fee: button \"Fee\" -> click TournamenttRequestParameters.OnFeeClick, image SortOn", g.Show());
            Assert.Equal("entryFee", TournamenttRequestParameters.instance.SortField);

            g.Do("click TournamentItem1/TournamentItemController.OnItemClick");
            Assert.True(Shows(g, "Players: \"12/100\""));
            Assert.Contains("Register: button \"Register\"", g.Show());
            g.Do("click TournamentInfoResponse.OnClickRegisterButton");
            Assert.True(Shows(g, "Text: \"You are successfully registered\""));
            // A successful registration refreshes the list, which gives the third fetch.
            Assert.True(g.Until(() => g.Log.Count(l => l.StartsWith("GetAllTournamentResponse Assigned")) == 3, 30));
            // This fixed wait shows that registering for a tournament that is not running never
            // leaves the lobby.
            g.Until(() => false, 7);
            Assert.Equal("LandingScreen", EngineHost.LoadedScene);

            g.Do("click TournamentItem2/TournamentItemController.OnItemClick");
            Assert.True(Shows(g, "Register: button \"Unregister\""));
            g.Do("click TournamentInfoResponse.OnClickRegisterButton");
            // Unregistering from a started tournament is refused with this message, and the player
            // is then moved to its table.
            Assert.True(Shows(g, "Tournament started , you can't un-register now"));
            Assert.True(Loaded(g, "TexasHoldEm"));
            Assert.Equal("TournamentZone", ZoneAndNavigationManager._GamePlayZone);
            Assert.Equal("TournamentTable1", ZoneAndNavigationManager._RoomToJoin);
        }
    }

    // Sit-and-go: pot types and blinds offered, the slider picks prize and fee, register -> table;
    // a refused registration shows the server's message and stays.
    [Fact]
    public void SitAndGo()
    {
        using (var g = Lobby())
        {
            var lobby = HoldEmTableConnectionResponse.instance;
            // The drop-downs are filled by a server reply, so the test waits until both hold four
            // options.
            Assert.True(g.Until(() => lobby.SelectPotType.options.Count == 4 && lobby.SelectBlindType.options.Count == 4, 30));
            Assert.Equal("", g.Do("set HoldEmTableConnectionResponse.SelectPotType \"Pot Limit\""));
            // The loader hides once the reply to the pot-type change arrives, so the request is in
            // the server log by then.
            Assert.True(g.Until(() => !lobby.Loader.activeSelf, 30));
            // The request sends the chosen pot type as an id ("Pot Limit" goes out as 2) together
            // with the current money type.
            Assert.Contains("\"cmd\":\"GetAllDropDownDataSitAndGo\",\"p\":{\"moneyType:utf\":\"Virtual Money\",\"potTypeId:int\":2}", g.ServerLog());
            // Prize is cleared so that the wait below can only succeed on the value produced by
            // the new blind choice.
            lobby.Prize.text = "";
            Assert.Equal("", g.Do("set HoldEmTableConnectionResponse.SelectBlindType 25/50"));
            Assert.True(g.Until(() => lobby.Prize.text == "100", 30));
            // The slider's range is 0..3, and value 2 picks the entry with a prize of 1000 and a
            // fee of 100.
            g.Do("set HoldEmTableConnectionResponse.BuyInScrollBar 2");
            var show = g.Show();
            Assert.Contains("BlindType: dropdown \"25/50\"", show);
            Assert.Contains("PrizePool\n        Value: \"1000\"", show);
            Assert.Contains("EntryFee\n        Value: \"100\"", show);
            // Set back from the chosen entry, the slider stays on it.
            g.Do("click HoldEmTableConnectionResponse.SetSlider");
            Assert.Contains("FeeSlider: slider 2 (0..3)", g.Show());
            Assert.Contains("PrizePool\n        Value: \"1000\"", g.Show());

            g.Do("click HoldEmTableConnectionResponse.OnClickPLayInSit_Go");
            Assert.True(Loaded(g, "TexasHoldEm"));
            Assert.Equal("TournamentZone", ZoneAndNavigationManager._GamePlayZone);
            Assert.Equal("TournamentTable1", ZoneAndNavigationManager._RoomToJoin);
        }
        // The extra reply file makes the server refuse the sit-and-go registration.
        using (var g = Lobby("lobby-full.json"))
        {
            g.Do("click HoldEmTableConnectionResponse.OnClickPLayInSit_Go");
            Assert.True(Shows(g, "Text: \"Tournament is full\""));
            // Waiting 3 shows that the refused registration never loads the table.
            g.Until(() => false, 3);
            Assert.Equal("LandingScreen", EngineHost.LoadedScene);
        }
    }

    // Menu open/close with its pages, profile panel (its Edit -> Personal_profile), settings kept in
    // PlayerPrefs across a reload, daily bonus (un)subscribing the "global" topic.
    [Fact]
    public void MenuAndSettings()
    {
        using (var g = Lobby())
        {
            g.Do("click FooterController.OnClickMenu");
            Assert.Contains("BackButton: button \"Back\"", g.Show());
            Assert.Equal("", g.Do("click Settings/PanelOpener.Open"));
            Assert.Contains("Sound: toggle on", g.Show());
            g.Do("set FooterController.SoundBtn off");
            g.Do("set FooterController.VibrationBtn off");
            g.Do("set FooterController.DailyBonusNotificationBtn off");
            // The default of 1 is passed, so reading 0 proves the toggle wrote the preference.
            Assert.Equal(0, PlayerPrefs.GetInt("SetSound", 1));
            Assert.Equal(0, PlayerPrefs.GetInt("Vibration", 1));
            // Turning the daily bonus toggle off unsubscribes from "global", and turning it on
            // subscribes again.
            Assert.DoesNotContain("global", FirebaseMessaging.SubscribedTopics);
            g.Do("set FooterController.DailyBonusNotificationBtn on");
            Assert.Contains("global", FirebaseMessaging.SubscribedTopics);
            Assert.Contains("Icon: image Off", g.Show());

            g.Do("click FooterController.OnClickMenu");   // closes the open page only
            Assert.DoesNotContain("SettingPopUp", g.Show());
            Assert.Contains("MenuPopUp", g.Show());
            g.Do("click FooterController.OnClickMenu");
            Assert.DoesNotContain("MenuPopUp", g.Show());
            g.Do("click FooterController.OnPlayerProfileClick");
            Assert.Contains("MyProfile", g.Show());
            g.Do("click FooterController.OnPlayerProfileClick");
            Assert.DoesNotContain("MyProfile", g.Show());

            // Going back reloads the lobby, so the toggles below are rebuilt from PlayerPrefs
            // rather than kept in memory.
            g.Do("click HoldEmTableConnectionResponse.OnHoldEmScreenBackButton");
            Assert.True(g.Until(() => g.Log.Count(l => l == "Room Joined SuccessFully") == 2, 30));
            // This short extra wait after the rejoin gives the footer time to apply the saved
            // preferences.
            g.Until(() => false, 1);
            Assert.False(FooterController.instance.SoundBtn.isOn);
            Assert.False(FooterController.instance.VibrationBtn.isOn);
            Assert.True(FooterController.instance.DailyBonusNotificationBtn.isOn);

            g.Do("click FooterController.OnPlayerProfileClick");
            g.Do("click LandingScreenScript.OnEditProfileClick");
            Assert.True(Loaded(g, "Personal_profile"));
            // LastLevel records the scene the player left, for the way back from Personal_profile.
            Assert.Equal("LandingScreen", UserData.LastLevel);
        }
    }

    // Friend requests: badge, popup rows, accept and reject sent and counted down, popup closed at the last.
    [Fact]
    public void FriendRequests()
    {
        using (var g = Lobby())
        {
            // The badge shows the number of pending requests from the reply, here 2.
            Assert.True(Shows(g, "FriendRequests: button \"2\""));
            g.Do("click FooterController.OnClickFriendRequestNotification");
            Assert.Contains("Name: \"bob\"\n          Accept: button \"Accept\"", g.Show());
            Assert.Equal("", g.Do("click RequestItem1/Accept/Button.Press"));
            // A short run lets the accept request go out before the log is checked.
            g.Until(() => false, 0.2f);
            // The log line holds the request id and the action, and accept is sent as 1.
            Assert.True(g.Logged("AcceptOrRejectRequest 501 : 1 in LandingScreen"));
            Assert.Contains("FriendRequests: button \"1\"", g.Show());
            Assert.DoesNotContain("RequestItem1", g.Show());
            g.Do("click RequestItem2/Reject/Button.Press");
            g.Until(() => false, 0.2f);
            // Reject is sent as 2 for the second request.
            Assert.True(g.Logged("AcceptOrRejectRequest 502 : 2 in LandingScreen"));
            // When the count reaches zero, both the badge and the popup are removed.
            Assert.DoesNotContain("FriendRequests", g.Show());
            Assert.DoesNotContain("NotificationPopUp", g.Show());
        }
    }

    // Get chips: tabs and store, billing answers unpaid, OpenStore toast, deposit/cash-out popups;
    // invite only after a link was copied -> InviteFriends.
    [Fact]
    public void GetChipsAndStore()
    {
        // The clipboard is cleared so that a link left by an earlier test cannot count as already
        // copied.
        UniClipboard.SetText("");
        using (var g = Lobby())
        {
            g.Do("click CenterPanelManager_Landing.OnGetChipsClick");
            Assert.True(Shows(g, "BonusChips: \"+1000\""));
            Assert.Contains("Price: \"$4.99\"", g.Show());
            string failed = null;
            // The handler keeps the failure message so it can be checked after the click.
            System.Action<int, string> onFail = (code, msg) => failed = msg;
            OpenIABEventManager.purchaseFailedEvent += onFail;
            // The finally block removes the handler from the static event, so it never outlives
            // this test.
            try { Assert.Equal("", g.Do("click BuyChipsEntry(Clone)#2/BuyChipsEntry.BuyItem")); }
            finally { OpenIABEventManager.purchaseFailedEvent -= onFail; }
            Assert.Contains("chips_6000 not paid", failed);
            Assert.True(g.Logged("chips : 7000"));
            g.Do("click IAPManager.OpenStore");
            Assert.Contains("Text: \"Coming soon\"", g.Show());

            // The free chips tab hides the store entries.
            g.Do("click GetChipsPanel.OnClickGetFreeChips");
            Assert.DoesNotContain("BuyChipsEntry", g.Show());
            // With nothing copied yet, Invite only shows the copy instruction and stays in the
            // lobby.
            g.Do("click GetChipsPanel.OnClickInviteFriends");
            Assert.Contains("Text: \"Please copy link mention below\"", g.Show());
            g.Do("click GetChipsPanel.OnClick_First_Copy_Btn");
            Assert.Contains("Text: \"Text Copied\"", g.Show());
            Assert.Equal("https://example.com/invite/android", UniClipboard.GetText());
            g.Do("click GetChipsPanel.OnClick_Scnd_Copy_Btn");
            // The second copy replaces the first, and this iOS link is the one later stored as the
            // invitation link.
            Assert.Equal("https://example.com/invite/ios", UniClipboard.GetText());
            g.Do("click GetChipsPanel.OnClickBackButton");

            // Deposit and cash-out are reached from the real money tab.
            g.Do("click CenterPanelManager_Landing.OnTab2Clickk");
            g.Do("click CenterPanelManager_Landing.OnClickDepositBtn");
            Assert.Contains("DepositPopUp", g.Show());
            g.Do("click DepositPopUp/PopUpAnimationScript.HidePopUpAnimation");
            // The popup is removed only after its hide animation has run.
            g.Until(() => false, 1);
            Assert.DoesNotContain("DepositPopUp", g.Show());
            g.Do("click CenterPanelManager_Landing.OnClickCashOutBtn");
            Assert.Contains("CashOutPopUp", g.Show());

            g.Do("click CenterPanelManager_Landing.OnGetChipsClick");
            // A link has been copied by now, so Invite loads the InviteFriends scene.
            g.Do("click GetChipsPanel.OnClickInviteFriends");
            Assert.True(Loaded(g, "InviteFriends"));
            // The wait shows that the scene stays put and that the connection is still in the
            // Lobby room.
            g.Until(() => false, 5);
            Assert.Equal("InviteFriends", EngineHost.LoadedScene);
            Assert.Equal("Lobby", SmartFoxConnection.Connection.LastJoinedRoom.Name);
            Assert.Equal("https://example.com/invite/ios", UserData.InvitationLink);
            Assert.Equal("LandingScreen", UserData.LastLevel);
        }
    }

    // Logout goes to LoginScene and closes the connection.
    [Fact]
    public void Logout()
    {
        using (var g = Lobby())
        {
            g.Do("click FooterController.OnClickMenu");
            // Disconnecting is reached from the open menu.
            g.Do("click HoldEmTableConnectionResponse.DisconnectConnection");
            Assert.True(Loaded(g, "LoginScene"));
            Assert.False(SmartFoxConnection.Connection.IsConnected);
        }
    }
}
