using System.Linq;
using UnityEngine;
using Xunit;

public class PrivateTablesTests
{
    // The lobby logged in and in its room, then its "Private Tables" button.
    static Game OpenPanel(params string[] more)
    {
        var g = new Game("LandingScreen", new[] { "lobby.json", "private.json" }.Concat(more).ToArray());
        Assert.True(g.Until(() => SmartFoxConnection.Connection?.LastJoinedRoom != null));
        Assert.Equal("", g.Do("click CenterPanelManager_Landing.OnPrivateTableClick"));
        Assert.True(g.Until(() => g.Show().Contains("TableItem1") && g.Show().Contains("BuyIn: input \"200/2k\"")));
        return g;
    }

    static int Count(string text, string part) => text.Split(part).Length - 1;

    // My tables as rows, each filter change asks again and redraws them; the invitations (asked for
    // although the lobby had already joined) are drawn when their list opens.
    [Fact]
    public void PrivateTableScreen()
    {
        using var g = OpenPanel();
        var show = g.Show();
        Assert.Contains("Name: \"PT1001\"", show);
        Assert.Contains("Players: \"0/9\"", show);
        Assert.Contains("Status: \"Inactive\"", show);
        Assert.Contains("VirtualMoney: \"12000\"", show);
        Assert.True(g.Until(() => InvitedFriendsTable.instance.RequestIds.Count == 2));

        Assert.Equal("", g.Do("set PrivateTableManagerScript.InActiveToggle off"));
        Assert.Equal("", g.Do("click PrivateTableManagerScript.OnSortClick buy_in"));
        Assert.True(g.Until(() => g.Logged("(utf) sort_field: \"buy_in\"")));
        g.Until(() => false, 1);
        Assert.True(g.Logged("(utf) inactive: \"0\""));
        Assert.Equal(2, Count(g.Show(), "TableItem"));

        Assert.Equal("", g.Do("click ShowInvitations/PanelOpener.Open"));
        show = g.Show();
        Assert.Contains("Table: \"PT2002\"", show);
        Assert.Contains("InvitedBy: \"alice\"", show);
        Assert.Equal(2, Count(show, "Accept: button"));
        // Closed and opened again, the list shows each invitation once.
        GameObject.Find("InvitationList").SetActive(false);
        g.Do("click ShowInvitations/PanelOpener.Open");
        g.Do("wait 0.1");
        Assert.Equal(2, Count(g.Show(), "Accept: button"));
    }

    // A row's accept or reject answers that invitation and the row shows its new state.
    [Fact]
    public void AnswerInvitation()
    {
        using var g = OpenPanel();
        Assert.True(g.Until(() => InvitedFriendsTable.instance.RequestIds.Count == 2));
        g.Do("click ShowInvitations/PanelOpener.Open");
        Assert.Equal("", g.Do("click Invitation/InviteTableController.OnClickAccepted"));
        Assert.Equal("", g.Do("click Invitation(Clone)/InviteTableController.OnClickRejected"));
        Assert.True(g.Until(() => Count(string.Join("\n", g.Log), "message : ") == 2));
        Assert.True(g.Logged("(int) requestId: 601\n(int) requestStatus: 1"));
        Assert.True(g.Logged("(int) requestId: 602\n(int) requestStatus: 2"));
        var show = g.Show();
        Assert.Contains("Status: \"accepted\"", show);
        Assert.Contains("Status: \"rejected\"", show);
        Assert.DoesNotContain("Accept: button", show);
    }

    // The form: charge, pot types, the buy-in follows the blind and the slider the blind (each position its
    // own), the table id; too low a balance only shows a toast; created, the table's zone and room are set
    // and TexasHoldEm loads; not created, the form can be sent again.
    [Fact]
    public void CreateTable()
    {
        using var g = OpenPanel();
        Assert.True(g.Until(() => g.Show().Contains("Value: \"50\"")));
        Assert.Contains("TableType: dropdown \"2/6\"", g.Show());
        Assert.Contains("PotType: dropdown \"No Limit\"", g.Show());
        g.Do("set CreatePrivateTableController.PotType_DropDown \"Pot Limit\"");
        Assert.True(g.Logged("GameTypeId 2"));
        Assert.Equal("", g.Do("set CreatePrivateTableController.BuyInSlider 0.5"));
        Assert.Contains("Blind: dropdown \"25/50\"", g.Show());
        Assert.Contains("BuyIn: input \"1k/10k\"", g.Show());
        g.Do("set CreatePrivateTableController.BuyInSlider 0");
        Assert.Contains("Blind: dropdown \"5/10\"", g.Show());
        g.Do("set CreatePrivateTableController.BuyInSlider 1");
        Assert.Contains("Blind: dropdown \"250/500\"", g.Show());
        Assert.Contains("BuyIn: input \"20k/200k\"", g.Show());
        g.Do("click PrivateTableConnectionResponse.GetPrivateTableIDRequest");
        Assert.True(g.Until(() => g.Show().Contains("Value: \"PT1003\"")));

        g.Do("click CreatePrivateTableController.OnCreatePrivateTable");
        Assert.Contains("Text: \"You need minimum 20050 chips to create this table\"", g.Show());
        Assert.False(g.Logged("Request for CreatePrivateTable"));

        g.Do("set CreatePrivateTableController.SelectBlind_DropDown 5/10");
        Assert.Contains("BuyIn: input \"200/2k\"", g.Show());
        g.Do("click CreatePrivateTableController.OnCreatePrivateTable");
        Assert.True(g.Until(() => g.Show().Contains("Private table PT1003 created")));
        Assert.True(g.Logged("(int) stakeId: 21"));
        Assert.True(g.Until(() => EngineHost.LoadedScene == "TexasHoldEm"));
        Assert.Equal("PrivateTableZone", ZoneAndNavigationManager._GamePlayZone);
        Assert.Equal("PT1003", ZoneAndNavigationManager._RoomToJoin);

        using var failed = OpenPanel("private-create-fails.json");
        Assert.True(failed.Until(() => failed.Show().Contains("Value: \"50\"")));
        failed.Do("set CreatePrivateTableController.SelectBlind_DropDown 5/10");
        for (int attempt = 1; attempt <= 2; attempt++)
        {
            failed.Do("click CreatePrivateTableController.OnCreatePrivateTable");
            Assert.True(failed.Until(() => failed.Logged("Response of CreatePrivateTable") && !failed.Show().Contains("GamePlayLoader")));
            Assert.Equal(attempt, Count(string.Join("\n", failed.Log), "Request for CreatePrivateTable"));
        }
        Assert.Equal("LandingScreen", EngineHost.LoadedScene);
    }

    // In Real Money the balance with cents ($ 250.5) is checked: 25/50 needs 1050 (toast), 5/10 needs 250.
    [Fact]
    public void CreateRealMoneyTable()
    {
        using var g = OpenPanel();
        Assert.True(g.Until(() => g.Show().Contains("Value: \"50\"")));
        g.Do("set CreatePrivateTableController.MoneyType \"Real Money\"");
        g.Do("set CreatePrivateTableController.SelectBlind_DropDown 25/50");
        g.Do("click CreatePrivateTableController.OnCreatePrivateTable");
        Assert.Contains("Text: \"You need minimum 1050 PC to create this table\"", g.Show());
        g.Do("set CreatePrivateTableController.SelectBlind_DropDown 5/10");
        g.Do("click CreatePrivateTableController.OnCreatePrivateTable");
        Assert.True(g.Logged("(utf) moneyType: \"Real Money\""));
    }

    // From the private-table form, or from the lobby's button.
    static Game OpenInviteFriends(bool fromLobby = false)
    {
        var g = fromLobby ? new Game("LandingScreen", "lobby.json", "private.json") : OpenPanel();
        Assert.True(g.Until(() => SmartFoxConnection.Connection?.LastJoinedRoom != null));
        Assert.Equal("", g.Do(fromLobby ? "click CenterPanelManager_Landing.OnInviteFriendsClick" : "click CreatePrivateTableController.OnClickInviteFriend"));
        Assert.True(g.Until(() => EngineHost.LoadedScene == "InviteFriends" && g.Show().Contains("@iris")));
        return g;
    }

    // Ticking picks friends up to the limit (the next one is unticked with the popup); back on the form
    // the picked friends show and one can be taken out; the charge comes again and goes with the table.
    [Fact]
    public void InviteFriendsToTable()
    {
        using var g = OpenInviteFriends();
        foreach (int row in new[] { 1, 2, 4, 6, 7 })
            Assert.Equal("", g.Do("set Friend(Clone)#" + row + "/InvitedFriendsInfo.SelectionButton on"));
        Assert.DoesNotContain("SelectionLimitPopUp", g.Show());
        g.Do("set Friend(Clone)#3/InvitedFriendsInfo.SelectionButton on");
        Assert.Contains("Message: \"You can select up to 5 friends\"", g.Show());
        Assert.Equal(new[] { 7, 9, 12, 14, 15 }, UserData.IDOfSelectedFriend);
        Assert.Equal(5, Count(g.Show(), "toggle on"));

        g.Do("click InviteFriends.OnClickClosePopUp");
        g.Do("click InviteFriends.OnClickBack");
        Assert.True(g.Until(() => EngineHost.LoadedScene == "LandingScreen" && SmartFoxConnection.Connection?.LastJoinedRoom != null));
        g.Do("click CenterPanelManager_Landing.OnPrivateTableClick");
        Assert.True(g.Until(() => g.Show().Contains("Blind: dropdown \"5/10\"")));
        var show = g.Show();
        Assert.Equal(5, Count(show, "InvitedFriend(Clone)"));
        Assert.Contains("Name: \"gina\"", show);
        Assert.Equal("", g.Do("click InvitedFriend(Clone)#2/InvitedFriend.OnClickCrossButton"));
        g.Until(() => false, 0.2f);
        Assert.Equal(4, Count(g.Show(), "InvitedFriend(Clone)"));
        Assert.DoesNotContain("bob", Object.FindObjectsOfType<InvitedFriend>().Select(f => f.PlayerName.text));
        Assert.Equal(new[] { "alice", "dave", "frank", "gina" }, UserData.NameOfSelectedFriend);
        Assert.Equal(new[] { 7, 12, 14, 15 }, UserData.IDOfSelectedFriend);
        Assert.True(g.Until(() => g.Show().Contains("Value: \"50\"")));
        g.Do("click CreatePrivateTableController.OnCreatePrivateTable");
        Assert.True(g.Logged("(double) amount: 50\n"));
    }

    // Opened from the lobby: accept a request, remove a friend after the confirmation, cancel a sent
    // request: each answers that request and the list comes again.
    [Fact]
    public void FriendsList()
    {
        using var g = OpenInviteFriends(true);
        var show = g.Show();
        Assert.Equal(1, Count(show, "Accept: button"));
        Assert.Equal(2, Count(show, "Cancel: button"));
        g.Do("click Friend(Clone)#3/InvitedFriendsInfo.OnClickAcceptFriend");
        Assert.True(g.Until(() => !g.Show().Contains("Accept: button")));
        Assert.True(g.Logged("(int) requestId: 603\n(int) requestStatus: 1"));

        g.Do("click Friend(Clone)#2/InvitedFriendsInfo.ShowRemoveConfirmation");
        Assert.Contains("Message: \"Remove bob from your friends?\"", g.Show());
        Assert.False(g.Logged("(int) requestId: 602"));
        g.Do("click InviteFriends.OnClickConfirmRemove");
        Assert.True(g.Until(() => !g.Show().Contains("\"bob\"")));
        Assert.True(g.Logged("(int) requestId: 602\n(int) requestStatus: 2"));
        Assert.DoesNotContain("RemoveFriendPopUp", g.Show());

        g.Do("click Friend(Clone)#4/InvitedFriendsInfo.OnClickCancelRequest");
        Assert.True(g.Until(() => !g.Show().Contains("\"erin\"")));
        Assert.True(g.Logged("(int) requestId: 605\n(int) requestStatus: 2"));
        Assert.DoesNotContain("Cancel: button", g.Show());
    }

    // A Twitter contact's Invite: the loader while the stand-in works, then the row is locked.
    [Fact]
    public void TwitterInvite()
    {
        using var g = OpenInviteFriends();
        g.Do("click TwitterEntry(Clone)#1/TwitterEntry.Invite");
        Assert.Contains("Loader", g.Show());
        Assert.True(g.Until(() => g.Show().Contains("button \"Invite Sent\" (disabled)")));
        var show = g.Show();
        Assert.DoesNotContain("Loader", show);
        Assert.Contains("Text: \"Invitation sent to @henry\"", show);
        Assert.Equal(1, Count(show, "Invite: button \"Invite\""));
    }

    // An idle loss reconnects, logs in again and lists again; another reason reloads the lobby.
    [Fact]
    public void ConnectionLost()
    {
        using var g = OpenPanel("private-drop.json");
        var first = SmartFoxConnection.Connection;
        g.Do("set PrivateTableManagerScript.InActiveToggle off");
        Assert.True(g.Until(() => g.Show().Contains("Name: \"PT1002\"")));
        Assert.True(g.Logged("Connection Lost :idle"));
        Assert.True(g.Logged("SendLoginRequest"));
        Assert.NotSame(first, SmartFoxConnection.Connection);
        Assert.Contains("PrivateTablePanel", g.Show());

        g.Do("set PrivateTableManagerScript.ActiveToggle off");
        Assert.True(g.Until(() => g.Logged("Connection Lost :kick") && !g.Show().Contains("PrivateTablePanel")));
        Assert.Equal("LandingScreen", EngineHost.LoadedScene);
        Assert.True(g.Until(() => SmartFoxConnection.Connection?.LastJoinedRoom != null));
    }
}
