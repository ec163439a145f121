using System.Linq;
using Host;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

// The table's panels (issue 4, jobs 10-17) on the 5-seat cash table of table-panels-cash.json and the
// tournament tables of table-panels.json.
public class TablePanelsTests
{
    static readonly string[] Files = { "table-panels.json", "table-panels-cash.json" };

    // The cash table with player1 seated at Seat2 the way a player sits: Sit, buy-in Done.
    static Game Seated()
    {
        var g = new Game("TexasHoldEm", Files);
        Assert.True(g.Until(() => g.Show().Contains("PlayerName: \"alice\"")));
        Assert.Equal("", g.Do("click Seat2/SeatInfo.OnSeatMeButtonClick"));
        Assert.True(g.Until(() => g.Show().Contains("BuyInPopUp")));
        Assert.Equal("", g.Do("click BuyInPopUp/Done/Button.Press"));
        Assert.True(g.Until(() => g.Show().Contains("MessageIcon")));
        return g;
    }

    // A tournament table, entered as the start does with --zone TournamentZone --room ROOM.
    static Game Tournament(string room)
    {
        var g = new Game("-", "table-panels.json");
        Program.SetTable("TexasHoldEm", "TournamentZone", room);
        EngineHost.LoadScene("TexasHoldEm");
        EngineHost.Frame();
        return g;
    }

    static string Part(string show, string from) => show.Substring(show.IndexOf(from));

    // The lines `show` prints for the object named `name` (e.g. "Seat2") and its children.
    static string Block(string show, string name)
    {
        var lines = show.Split('\n');
        int i = System.Array.FindIndex(lines, l => l.Trim() == name || l.TrimStart().StartsWith(name + ":"));
        if (i < 0) return "";
        int indent = lines[i].Length - lines[i].TrimStart().Length, j = i + 1;
        while (j < lines.Length && lines[j].Length - lines[j].TrimStart().Length > indent) j++;
        return string.Join("\n", lines, i, j - i);
    }

    // Job 10: the stats log slides open and shut; the game stats list the last bets with commission and pot,
    // its button shows from the flop until the win.
    [Fact]
    public void TableStatsAndGameStats()
    {
        using var g = Seated();
        Assert.DoesNotContain("placed big blind", g.Show());
        g.Do("click TableManager.ToggleTableStats");
        g.Do("wait 0.1");
        Assert.Contains("bob placed big blind", g.Show());
        Assert.DoesNotContain("GameStatsButton", g.Show());
        g.Do("click BettingOptionsManager.OnCheckClick");
        Assert.True(g.Until(() => g.Show().Contains("GameStatsButton")));
        g.Do("click TableMenu/GameStatsButton/Button.Press");
        var stats = Part(g.Show(), "GameStatsPanel");
        Assert.Matches("Name: \"alice\"\\s+Bet: \"10\"\\s+PlayerEntry\\(Clone\\)\\s+Name: \"player1\"\\s+Bet: \"0\"\\s+PlayerEntry\\(Clone\\)\\s+Name: \"bob\"\\s+Bet: \"20\"", stats);
        Assert.Contains("Pot Comission (5%)\"\n          Amount: \"-2\"", stats);
        Assert.Contains("Total pot\"\n          Amount: \"30\"", stats);
        g.Do("click GameStatsPanel/Close/Button.Press");
        g.Do("click TableManager.ToggleTableStats");
        g.Do("wait 0.1");
        Assert.DoesNotContain("placed big blind", g.Show());
        g.Do("click BettingOptionsManager.OnCheckClick");
        Assert.True(g.Until(() => g.Show().Contains("WinningCombiText")));
        Assert.DoesNotContain("GameStatsButton", g.Show());
    }

    // Job 11: sent messages come back on the sender's seat bubble (cut at 11 characters, gone after 3 s) and
    // in the history, each line its own message; another player's message too; blocking chat hides the
    // buttons and drops messages.
    [Fact]
    public void Chat()
    {
        using var g = Seated();
        foreach (var text in new[] { "Hello everyone", "second", "third" })
        {
            g.Do("click BettingOptionsManager.OnClickMessageIcon");
            Assert.Equal("", g.Do("set BettingOptionsManager.Message \"" + text + "\""));
            g.Do("click BettingOptionsManager.OnClickSendMessageButton");
            Assert.True(g.Until(() => g.Show().Contains("MessageText: \"" + (text.Length > 11 ? text.Substring(0, 11) + "..." : text) + "\"")));
        }
        g.Do("wait 3.1");
        Assert.DoesNotContain("MessageText", g.Show());
        g.Do("click BettingOptionsManager.OnClickMessageIcon");
        Assert.Contains("ChatHistory\n      PreviousMsg(Clone): \"player1 : Hello everyone\"\n      PreviousMsg(Clone): \"player1 : second\"\n" +
            "      PreviousMsg(Clone): \"player1 : third\"", g.Show());

        var alice = new SmartFox();
        alice.AddEventListener(SFSEvent.CONNECTION, e => alice.Send(new LoginRequest("alice", "", "LandingZone")));
        alice.AddEventListener(SFSEvent.LOGIN, e => alice.Send(new JoinRoomRequest("HoldemTable1", null, -1, true)));
        alice.AddEventListener(SFSEvent.ROOM_JOIN, e => alice.Send(new PublicMessageRequest("hi all")));
        alice.Connect("127.0.0.1", ServerData._ServerPort);
        Assert.True(g.Until(() => { alice.ProcessEvents(); return g.Show().Contains("MessageText: \"hi all\""); }));
        Assert.Contains("MessageText: \"hi all\"", Block(g.Show(), "Seat1"));

        g.Do("click ConnectionAndResponseScript.OnClickSettingButton");
        g.Do("set SettingPopUp/BlockChat/Toggle.isOn on");
        Assert.DoesNotContain("ChatButtons", g.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("BlockChat", 0));
        bool echoed = false;
        alice.AddEventListener(SFSEvent.PUBLIC_MESSAGE, e => echoed |= (string)e.Params["message"] == "blocked");
        alice.Send(new PublicMessageRequest("blocked"));
        Assert.True(g.Until(() => { alice.ProcessEvents(); return echoed; }));
        g.Do("wait 0.5");
        Assert.DoesNotContain("blocked", g.Show());
        Assert.Equal(4, ConnectionAndResponseScript.instance.MessageList.Count);
        alice.Disconnect();
    }

    // Job 12: a picked smiley goes out as a file name and is shown on the sender's seat, then hides.
    [Fact]
    public void Smiley()
    {
        using var g = Seated();
        g.Do("click BettingOptionsManager.OnClickSmiles");
        Assert.Contains("wink: button -> click ConnectionAndResponseScript.ShowSmilies wink, image wink", g.Show());
        g.Do("click ConnectionAndResponseScript.ShowSmilies wink");
        Assert.True(g.Until(() => g.Show().Contains("Smile: image wink")));
        Assert.Contains("Smile: image wink", Block(g.Show(), "Seat2"));
        g.Do("wait 3.1");
        Assert.DoesNotContain("Smile: image", g.Show());
    }

    // Job 13: add chips within the last balance reply's limits (whole numbers), the seat shows the new
    // balance; a tournament rebuy offer, then the rebuy, updates the seat.
    [Fact]
    public void AddChipsAndRebuy()
    {
        using (var g = Seated())
        {
            g.Do("click ConnectionAndResponseScript.OnClickAddMoneyButton");
            var popup = Part(g.Show(), "AddMoneyPopUp");
            Assert.Contains("AccountBalance: input \"5000\"\n      AddMoneySlider: slider 100 (100..1000)\n      RequestAmount: input \"100\"", popup);
            g.Do("set ConnectionAndResponseScript.addMoneySlider 2000");
            Assert.Contains("RequestAmount: input \"1000\"", g.Show());
            g.Do("click ConnectionAndResponseScript.SendAddChipsRequest");
            Assert.DoesNotContain("AddMoneyPopUp", g.Show());
            Assert.True(g.Until(() => g.Show().Contains("PlayerName: \"player1\"\n            PlayerCredit: \"600\"")));
        }
        using (var g = Tournament("TournamentTable1"))
        {
            Assert.True(g.Until(() => g.Show().Contains("ReBuyChipPopUp")));
            Assert.DoesNotContain("GetChipsButton", g.Show());
            Assert.Contains("PlayerName: \"player1\"\n            PlayerCredit: \"0\"", g.Show());
            g.Do("click ReBuyChipPopUp/Rebuy/Button.Press");
            Assert.DoesNotContain("ReBuyChipPopUp", g.Show());
            Assert.True(g.Until(() => g.Show().Contains("PlayerName: \"player1\"\n            PlayerCredit: \"1000\"")));
        }
    }

    // Job 14: the settings toggles save to PlayerPrefs and come back on the next table; the screenshot
    // button follows a win only with screenshots on.
    [Fact]
    public void SettingsAndScreenshot()
    {
        using var g = Seated();
        g.Do("click ConnectionAndResponseScript.OnClickSettingButton");
        Assert.Contains("Sound: toggle on", g.Show());
        Assert.Contains("ScreenShot: toggle off", g.Show());
        g.Do("set SettingPopUp/ScreenShot/Toggle.isOn on");
        g.Do("set SettingPopUp/Vibration/Toggle.isOn off");
        g.Do("set SettingPopUp/Sound/Toggle.isOn off");
        Assert.Equal(new[] { 0, 0, 1 }, new[] { "SetSound", "Vibration", "ScreenShot" }.Select(k => PlayerPrefs.GetInt(k, 9)));
        Assert.False(GameObject.Find("SoundHandler").GetComponent<AudioSource>().enabled);
        g.Do("click ConnectionAndResponseScript.HideSettingPopUp");
        g.Do("click BettingOptionsManager.OnCheckClick");
        g.Do("wait 1");
        g.Do("click BettingOptionsManager.OnCheckClick");
        Assert.True(g.Until(() => g.Show().Contains("TakeScreenShotButton")));
        g.Do("click ConnectionAndResponseScript.OnClickTakeScreenShootButton");
        Assert.True(g.Logged("Application.CaptureScreenshot: UnityTexas.png"));
        Assert.DoesNotContain("TakeScreenShotButton", g.Show());

        g.Do("click ConnectionAndResponseScript.SendLogoutRequest");
        Assert.True(g.Until(() => g.Logged("Room Joined Error")));
        g.Do("click HoldEmTableConnectionResponse.OnTableItemClick HoldemTable1 5");
        Assert.True(g.Until(() => EngineHost.LoadedScene == "TexasHoldEm" && g.Show().Contains("PlayerName: \"alice\"")));
        g.Do("click ConnectionAndResponseScript.OnClickSettingButton");
        Assert.Contains("Sound: toggle off, image Off", g.Show());
        Assert.Contains("Vibration: toggle off", g.Show());
        Assert.Contains("ScreenShot: toggle on", g.Show());
        Assert.Contains("BlockChat: toggle off", g.Show());
        g.Do("click ConnectionAndResponseScript.OnClickSettingButton");
        g.Do("click TableManager.OnClickSettingButton");
        Assert.Contains("BlockChat: toggle off", g.Show());
        g.Do("click TableManager.OnClickSettingButton");
        Assert.DoesNotContain("SettingPopUp", g.Show());
    }

    // Job 15: a seated player's profile from UserHistory and the friend invite; the pending requests badge,
    // its popup, accept and reject each lower the count, the last closes the popup.
    [Fact]
    public void ProfileAndFriendRequests()
    {
        using var g = Seated();
        g.Do("click Seat1/SeatInfo.OnClickProfileForInvite");
        Assert.True(g.Until(() => g.Show().Contains("PlayerProfilePopUp")));
        Assert.Contains("GamesPlayed: \"120\"\n        GamesWon: \"45\"\n        BiggestWin: \"5000\"\n        SitAndGoWon: \"3\"\n" +
            "        RealMoney: \"250\"\n        GameMoney: \"12000\"\n        Location: \"Pune\"\n        BestWinningCard: \"Royal Flush\"", g.Show());
        g.Do("click PlayerInfo/AddFriendButton/Button.Press");
        Assert.Contains("AddFriendButton: button \"Request Sent\" (disabled)", g.Show());
        Assert.True(g.Until(() => g.Logged("Response of InviteFriends")));

        Assert.Contains("Badge\n          RequestNumbers: \"2\"", g.Show());
        g.Do("click ConnectionAndResponseScript.OnClickPendingFriendRequest");
        Assert.DoesNotContain("Badge", g.Show());
        Assert.Contains("RequestItem1\n          Name: \"carol\"", g.Show());
        g.Do("click RequestItem1/Accept/Button.Press");
        Assert.True(g.Logged("AcceptOrRejectRequest 71 : 1 in TexasHoldEm"));
        g.Do("wait 0.1");
        Assert.DoesNotContain("carol", g.Show());
        Assert.Equal("1", ConnectionAndResponseScript.instance.RequestNumbers.text);
        g.Do("click RequestItem2/Reject/Button.Press");
        Assert.True(g.Logged("AcceptOrRejectRequest 72 : 2 in TexasHoldEm"));
        Assert.DoesNotContain("PendingFriendRequestPopUp", g.Show());
        Assert.Equal("0", ConnectionAndResponseScript.instance.RequestNumbers.text);
    }

    // Job 16: knocked out of a tournament -> lost popup (Watch closes it); the winner popup, whose OK leaves.
    [Fact]
    public void TournamentPopups()
    {
        using (var g = Tournament("TournamentTable2"))
        {
            Assert.True(g.Until(() => g.Show().Contains("You are out of the tournament.")));
            Assert.DoesNotContain("PlayerName: \"player1\"", g.Show());
            g.Do("click TournamentLostPopUp/Watch/Button.Press");
            Assert.DoesNotContain("TournamentLostPopUp", g.Show());
        }
        using (var g = Tournament("TournamentTable3"))
        {
            Assert.True(g.Until(() => g.Show().Contains("TournamentWinnerPopUp\n      Message: \"You won the tournament!\"")));
            g.Do("click ConnectionAndResponseScript.LogOutTournamentUser");
            Assert.True(g.Until(() => EngineHost.LoadedScene == "LandingScreen"));
        }
    }

    // Job 17: leaving (LogoutUser, leave room, logout) loads the landing screen; a lost connection shows its
    // popup, then LoginScene; a room that does not exist shows so, then the landing screen; suspending the
    // app logs out to the splash.
    [Fact]
    public void Leave()
    {
        using (var g = Seated())
        {
            g.Do("click ConnectionAndResponseScript.SendLogoutRequest");
            Assert.True(g.Until(() => g.Logged("User player1 Has left the room HoldemTable1")));
            Assert.True(g.Until(() => EngineHost.LoadedScene == "LandingScreen"));
        }
        using (var g = Seated())
        {
            SmartFoxConnection.Connection.Disconnect();
            Assert.True(g.Until(() => g.Show().Contains("Connection lost. Please log in again.")));
            g.Do("wait 1.9");
            Assert.Equal("TexasHoldEm", EngineHost.LoadedScene);
            Assert.True(g.Until(() => EngineHost.LoadedScene == "LoginScene", 1));
        }
        using (var g = Tournament("NoSuchTable"))
        {
            Assert.True(g.Until(() => g.Show().Contains("LoaderText: \"Room does not exist\"")));
            g.Do("wait 2.5");
            Assert.Equal("TexasHoldEm", EngineHost.LoadedScene);
            Assert.True(g.Until(() => EngineHost.LoadedScene == "LandingScreen"));
        }
        using (var g = Seated())
        {
            EngineHost.ApplicationPause(true);
            Assert.True(g.Until(() => EngineHost.LoadedScene == "SplashScene"));
        }
    }
}
