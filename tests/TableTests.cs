using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The table (TexasHoldEm) against stubs/Server/replies/table.json: HoldemTable1 (9 seats, no limit) and HoldemTable2
// (5 seats, pot limit) where player1 sits at seat 3 and plays the scripted hand, HoldemTable3 (joined mid-hand),
// HoldemTable4 (player1 already seated).
public class TableTests
{
    const string Select = "Please select your seat", Sit = "click Seat3/SeatInfo.OnSeatMeButtonClick";

    static string Stats => TableManager.instance.tableStatsText.text;
    static BettingOptionsManager Auto => BettingOptionsManager.instance;

    static void Act(Game g, string action) => g.Do("click BettingOptionsManager.On" + action + "Click");

    static Game Table(string room = null) => new Game("TexasHoldEm", room, new[] { "table.json" });

    // What `show` prints for the first visible object of that name, with its children.
    static string Part(Game g, string name)
    {
        var lines = g.Show().Split('\n').Aggregate(new System.Collections.Generic.List<string>(), (l, x) =>
        {
            if (x.StartsWith(" ") || l.Count == 0) l.Add(x); else l[l.Count - 1] += "\n" + x;
            return l;
        });
        for (int i = 0; i < lines.Count; i++)
        {
            var t = lines[i].TrimStart();
            if (t != name && !t.StartsWith(name + ":")) continue;
            var sb = new StringBuilder(lines[i]);
            for (int j = i + 1; j < lines.Count && lines[j].Length - lines[j].TrimStart().Length > lines[i].Length - t.Length; j++)
                sb.Append('\n').Append(lines[j]);
            return sb.ToString();
        }
        return "";
    }

    static void See(Game g, string part, string text = "") =>
        Assert.True(g.Until(() => Part(g, part).Contains(text), 900), part + " never showed " + text + "\n" + g.Show());

    static void Gone(Game g, string part) => Assert.True(g.Until(() => Part(g, part) == "", 5), part + " still shown");

    static int Count(string s, string part) => (s.Length - s.Replace(part, "").Length) / part.Length;

    static void Has(Game g, string text) => Assert.Contains(text, g.Show());
    static void No(Game g, string text) => Assert.DoesNotContain(text, g.Show());
    static void In(Game g, string part, string text) => Assert.Contains(text, Part(g, part));
    static void NotIn(Game g, string part, string text) => Assert.DoesNotContain(text, Part(g, part));

    const string BetPlaced = "<- player1 {\"a\":\"ext\",\"cmd\":\"BetPlaced\"";

    // The n-th BetPlaced the server received has that type and amount.
    static void Bet(Game g, int n, string type, int amount)
    {
        Assert.True(g.Until(() => Count(g.ServerLog(), BetPlaced) >= n, 60), "no BetPlaced " + n);
        Assert.Contains("\"p\":{\"BetType:utf\":\"" + type + "\",\"Bet:double\":" + amount + "}",
            g.ServerLog().Split('\n').Where(l => l.Contains(BetPlaced)).ElementAt(n - 1));
    }

    // The player's n-th turn has come (each own turn applies the auto options first).
    static void MyTurn(Game g, int n)
    {
        Assert.True(g.Until(() => { lock (g.Log) return g.Log.Count(l => l.Contains("ApplyAutoMethod is called")) >= n; }, 900), "turn " + n + " never came");
        g.Until(() => false, 0.1f);
    }

    static void SitDown(Game g)
    {
        See(g, "MessagePopUp", Select);
        g.Do(Sit);
        See(g, "Seat3", "PlayerName: \"player1\"");
        g.Do("set BuyInPopUpScript.BuyInAmount_InputField 500");
        g.Do("click BuyInPopUp/Done/Button.Press");
    }

    // Job 1: the Info push lays out the table; the connection is reused on coming back (the old table's
    // handlers gone); 5 seats; already seated.
    [Fact]
    public void EnterTable()
    {
        using (var g = Table())
        {
            See(g, "MessagePopUp", Select);
            Assert.Contains("\"a\":\"login\",\"user\":\"player1\",\"pass\":\"secret\",\"zone\":\"LandingZone\"", g.ServerLog());
            Has(g, "TableName: \"Holdem Table 1 - 10/20\"");
            No(g, "Loader");
            In(g, "Seat1", "PlayerName: \"alice\"");
            In(g, "Seat1", "PlayerCredit: \"1000\"");
            In(g, "Seat1", "image DefaultAvatar");
            In(g, "Seat5", "Dealer: image Dealer");
            Assert.Equal(7, Count(Part(g, "NineSeats"), "button \"Sit\" -> click Seat"));
            No(g, "AlreadyExistPopUp");

            // Leaving for this table again: the shared connection logs in once more (no second connect).
            g.Do("set ConnectionAndResponseScript.NavigateToScene TexasHoldEm");
            g.Do("click ConnectionAndResponseScript.SendLogoutRequest");
            Assert.True(g.Until(() => g.Logged("Already Connected"), 60));
            See(g, "MessagePopUp", Select);
            lock (g.Log) Assert.Single(g.Log, l => l.Contains("Sending Connection Request"));
            Assert.Equal(2, Count(g.ServerLog(), "\"a\":\"join\",\"room\":\"HoldemTable1\""));
            // The table left behind no longer answers the Info push: one layout each time.
            lock (g.Log) Assert.Equal(2, g.Log.Count(l => l.Contains("==>Info Assigned SuccessFully")));
        }
        using (var g = Table("HoldemTable2"))
        {
            See(g, "MessagePopUp", Select);
            No(g, "NineSeats");
            In(g, "FiveSeats", "Seat5");
            Assert.Equal(3, Count(Part(g, "FiveSeats"), "button \"Sit\""));
        }
        using (var g = Table("HoldemTable4"))
        {
            See(g, "AlreadyExistPopUp", "You are already seated");
            In(g, "Seat3", "PlayerName: \"player1\"");
            No(g, Select);
            g.Do("click AlreadyExistPopUp/Ok/Button.Press");
            No(g, "AlreadyExistPopUp");
        }
    }

    // Jobs 1 and 9 as a spectator: joining mid-hand replays cards, board, pot and bets; the hand ends (winner, refund);
    // GameRestarted clears the table and offers a seat; GameAndPlayersInfo seats carol. The winner's cards not in
    // the winning hand are dimmed.
    [Fact]
    public void JoinMidHandAndWatchItEnd()
    {
        using (var g = Table("HoldemTable3"))
        {
            See(g, "SeatPot5", "PotAmount: \"20\"");
            In(g, "Seat1", "PlayerCard2: image CardBack");
            See(g, "CommunityCards", "CommunityCard3: image Card28");
            No(g, "CommunityCard4");
            In(g, "Pot", "PotAmount: \"40\"");
            Has(g, Select);

            See(g, "Seat5", "BetStatusText: \"Winner\"");
            See(g, "Seat5", "ToastText: \"$66.00\"");
            See(g, "Seat1", "BetStatusText: \"Refund\"");
            In(g, "Seat5", "PlayerCard1: image Card3");
            Has(g, "WinningCombiText: \"Flush\"");

            See(g, "Seat2", "PlayerName: \"carol\"");
            No(g, "CommunityCards");
            No(g, "PlayerCards");
            No(g, "WinningCombinationMessage");
            Has(g, Select);
            In(g, "Seat3", "button \"Sit\" -> click Seat3/SeatInfo.OnSeatMeButtonClick");
        }
        // bob wins with his second card only: it stays highlighted at full colour, the first is dimmed.
        using (var g = new Game("TexasHoldEm", "HoldemTable5", new[] { "table.json", "table-showdown.json" }))
        {
            See(g, "Seat5", "BetStatusText: \"Winner\"");
            var cards = GameObject.Find("Seat5").GetComponent<SeatInfo>().PlayerCard;
            Assert.Equal(0.5f, cards[0].GetComponent<UnityEngine.UI.Image>().color.a);
            Assert.Equal(1f, cards[1].GetComponent<UnityEngine.UI.Image>().color.a);
        }
    }

    // Job 2: watching only, a Sit click asks for nothing.
    [Fact]
    public void WatchOnly()
    {
        using (var g = Table())
        {
            See(g, "MessagePopUp", Select);
            g.Do("click TableManager.OnClickWatchGame");
            g.Do(Sit);
            g.Until(() => false, 2);
            Assert.DoesNotContain("GetBalance", g.ServerLog());
            No(g, "BuyInPopUp");
            In(g, "Seat3", "button \"Sit\"");
        }
    }

    // Job 3: Sit -> balance -> buy-in popup and reservation countdown (the amount follows the slider); cancel and
    // time-out free the seat; Done joins; another's seat cancelled leaves the popup; low funds ask again; a low
    // balance shows BuyChipPopUp instead.
    [Fact]
    public void TakeSeat()
    {
        using (var g = Table())
        {
            See(g, "MessagePopUp", Select);
            g.Do(Sit);
            See(g, "BuyInPopUp", "Timer: \"00:30\"");
            Assert.Contains("{\"seatNumber:int\":3}", g.ServerLog());
            var popup = Part(g, "BuyInPopUp");
            Assert.Contains("Header: \"Holdem Table 1\"", popup);
            Assert.Contains("PlayMoneyChips: \"5000\"", popup);
            Assert.Contains("MinAmount: \"100\"", popup);
            Assert.Contains("MaxAmount: \"1000\"", popup);
            Assert.Contains("BuyInAmount: input \"100\"", popup);
            In(g, "Seat3", "PlayerName: \"player1\"");
            g.Do("set BuyInPopUpScript.BuyInScrollBar 0.5");
            In(g, "BuyInPopUp", "BuyInAmount: input \"550\"");
            // A slow drag (steps under a chip each) follows the slider.
            foreach (var step in new[] { "0.501", "0.502", "0.503" })
                g.Do("set BuyInPopUpScript.BuyInScrollBar " + step);
            In(g, "BuyInPopUp", "BuyInAmount: input \"552\"");
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 5000");
            In(g, "BuyInPopUp", "BuyInAmount: input \"1000\"");
            g.Do("click BuyInPopUpScript.OnMinButtonClick");
            In(g, "BuyInPopUp", "BuyInScrollValue: \"100\"");
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 325");
            In(g, "BuyInPopUp", "BuyInScrollBar: slider 0.25");

            g.Do("click BuyInPopUp/Cancel/Button.Press");
            See(g, "Seat3", "button \"Sit\"");
            Gone(g, "BuyInPopUp");
            Has(g, Select);

            // Left to run out, the hold time gives the seat back too.
            g.Do(Sit);
            See(g, "Seat3", "PlayerName: \"player1\"");
            See(g, "Seat3", "button \"Sit\"");
            Gone(g, "BuyInPopUp");
            Assert.Equal(2, Count(g.ServerLog(), "<- player1 {\"a\":\"ext\",\"cmd\":\"SeatCancellation\",\"p\":{\"seatNumber:int\":3}"));

            g.Do(Sit);
            See(g, "Seat3", "PlayerName: \"player1\"");
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 500");
            g.Do("click BuyInPopUp/Done/Button.Press");
            Assert.True(g.Until(() => g.ServerLog().Contains("\"cmd\":\"JoinIn\",\"p\":{\"gameAmt:double\":500,\"seatNumber:int\":3}"), 60));
            See(g, "Seat3", "PlayerCredit: \"500\"");
            Gone(g, "BuyInPopUp");
            No(g, "button \"Sit\"");
            Assert.True(JoinInResponse.instance.JoinInStatus);
            g.Until(() => false, 40);
            Assert.Equal(2, Count(g.ServerLog(), "<- player1 {\"a\":\"ext\",\"cmd\":\"SeatCancellation\""));
        }
        // Another seat cancelled leaves the player's buy-in popup open; listed as low on funds once joined, the
        // player is asked for a buy-in again.
        using (var g = new Game("TexasHoldEm", "table.json", "table-lowfund.json"))
        {
            See(g, "MessagePopUp", Select);
            g.Do(Sit);
            See(g, "BuyInPopUp", "Timer");
            Assert.True(g.Until(() => Part(g, "Seat5").Contains("button \"Sit\""), 60));
            g.Do("wait 1");
            In(g, "BuyInPopUp", "Timer");
            g.Do("click BuyInPopUp/Done/Button.Press");
            Assert.True(g.Until(() => Count(g.ServerLog(), "<- player1 {\"a\":\"ext\",\"cmd\":\"GetBalance\"") == 2, 60));
            Assert.False(JoinInResponse.instance.JoinInStatus);
            See(g, "BuyInPopUp", "Timer");
            g.Do("wait 1");
            In(g, "BuyInPopUp", "Timer");
        }
        using (var g = new Game("TexasHoldEm", "table.json", "table-lowbalance.json"))
        {
            See(g, "MessagePopUp", Select);
            g.Do(Sit);
            See(g, "BuyChipPopUp", "not have enough chips");
            g.Until(() => false, 1);
            No(g, "BuyInPopUp");
            No(g, "PlayerName: \"player1\"");
        }
    }

    // Job 4: the turn's buttons, labels, timer and bar; each action sends BetPlaced with its type and amount
    // (no limit at once; pot limit through the bet and raise popups, whose pot buttons and slider keep to the
    // limits); the commission figure is the server's.
    [Fact]
    public void YourTurn()
    {
        using (var g = Table())
        {
            SitDown(g);
            MyTurn(g, 1);
            var options = Part(g, "BettingOptionsPopUp");
            Assert.Contains("Timer: \"00:30\"", options);
            Assert.Contains("Fold: button \"Fold\"", options);
            Assert.Contains("Call: button \"Call\n(20)\"", options);
            Assert.Contains("Raise: button \"Raise\"", options);
            Assert.DoesNotContain("Check", options);
            Assert.DoesNotContain("Bet: button", options);
            In(g, "Seat3", "ProgressBar");
            Act(g, "Raise");
            Bet(g, 1, "Bet", 40);
            Gone(g, "BettingOptionsPopUp");
            NotIn(g, "Seat3", "ProgressBar");

            MyTurn(g, 2);
            options = Part(g, "BettingOptionsPopUp");
            Assert.Contains("Check: button \"Check\"", options);
            Assert.Contains("Bet: button \"Bet\"", options);
            Assert.DoesNotContain("Call", options);
            Act(g, "Check");
            Bet(g, 2, "Check", 0);
            MyTurn(g, 3);
            Act(g, "Fold");
            Bet(g, 3, "Fold", -1);
            MyTurn(g, 4);
            Act(g, "Bet");
            Bet(g, 4, "Bet", 60);
            MyTurn(g, 5);
            Act(g, "AllIn");
            Bet(g, 5, "Bet", 380);
        }
        using (var g = Table("HoldemTable2"))
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            Bet(g, 1, "Bet", 20);
            MyTurn(g, 2);
            Act(g, "Bet");
            See(g, "BetPopUp", "MaxAmount: \"480\"");
            In(g, "BetPopUp", "HalfPot: button \"30\"");
            In(g, "BetPopUp", "Pot: button \"60\"");
            g.Do("click BetPopUpHandler.OnClickHalfPotBtn");
            In(g, "BetPopUp", "Amount: input \"30\"");
            g.Do("click BetPopUp/Ok/Button.Press");
            Bet(g, 2, "Bet", 30);
            Gone(g, "BetPopUp");
            MyTurn(g, 3);
            Act(g, "Raise");
            See(g, "RaisePopUp", "MinAmount: \"80\"");
            Gone(g, "BettingOptionsPopUp");
            g.Do("click RaisePopUpHandler.OnClickHalfPotBtn");
            In(g, "RaisePopUp", "Amount: input \"80\"");
            g.Do("set RaisePopUpHandler.RaiseScrollBar 1");
            In(g, "RaisePopUp", "Amount: input \"480\"");
            foreach (var step in new[] { "0.5", "0.501", "0.502", "0.503" })
                g.Do("set RaisePopUpHandler.RaiseScrollBar " + step);
            In(g, "RaisePopUp", "Amount: input \"281\"");
            g.Do("set RaisePopUpHandler.RaiseScrollBar 0.5");
            In(g, "RaisePopUp", "Amount: input \"280\"");
            g.Do("click RaisePopUp/Ok/Button.Press");
            Bet(g, 3, "Bet", 280);
        }
        // A pot above what the player may bet: the pot button offers the most the player may bet.
        using (var g = new Game("TexasHoldEm", "HoldemTable2", new[] { "table.json", "table-bigpot.json" }))
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            MyTurn(g, 2);
            Act(g, "Bet");
            See(g, "BetPopUp", "MaxAmount: \"40\"");
            In(g, "BetPopUp", "Pot: button \"60\"");
            g.Do("click BetPopUpHandler.OnClickFullPotBtn");
            In(g, "BetPopUp", "Amount: input \"40\"");
            g.Do("click BetPopUp/Ok/Button.Press");
            Bet(g, 2, "Bet", 40);
            In(g, "CommisionPot", "PotCommisionAmount: \"45\"");
        }
    }

    // Job 5: an auto option ticked while others act plays the player's next turn and is cleared; auto-call gives
    // way to the buttons when there is no bet to call.
    [Fact]
    public void AutoActions()
    {
        using (var g = Table())
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            See(g, "AutoBetPopUp", "AutoCheck: toggle off");
            g.Do("set BettingOptionsManager.AutoCheck_Toggle on");
            MyTurn(g, 2);
            Bet(g, 2, "Check", 0);
            Assert.False(Auto.AutoCheck_Toggle.isOn);
            Assert.False(Auto.IsAutoCheck);
            No(g, "BettingOptionsPopUp");

            // Facing bob's bet, check/fold folds.
            See(g, "Seat5", "BetStatusText: \"Bet\"");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCheck_Fold_Toggle on");
            MyTurn(g, 3);
            Bet(g, 3, "Fold", -1);
            Assert.False(Auto.IsAutoCheck_Fold);

            MyTurn(g, 4);
            g.Until(() => false, 0.5f);
            Act(g, "Bet");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoFold_Toggle on");
            MyTurn(g, 5);
            Bet(g, 5, "Fold", -1);
            Assert.False(Auto.AutoFold_Toggle.isOn);
        }
        using (var g = Table())
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCall_Toggle on");
            MyTurn(g, 2);
            See(g, "BettingOptionsPopUp", "Bet: button \"Bet\"");
            Assert.Equal(1, Count(g.ServerLog(), BetPlaced));
            Assert.False(Auto.AutoCall_Toggle.isOn);
            Act(g, "Check");
            See(g, "Seat5", "BetStatusText: \"Bet\"");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCall_Toggle on");
            MyTurn(g, 3);
            Bet(g, 3, "Bet", 40);
        }
    }

    // A popup shown again right after its hide began stays shown (issue 10): the player's own turn right after
    // another's, and the auto-bet toggles when the next turn follows an auto-action at once.
    [Fact]
    public void PopUpShownAgainStays()
    {
        using (var g = new Game("TexasHoldEm", "table.json", "table-quickturn.json"))
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            MyTurn(g, 3);
            g.Until(() => false, 1);
            In(g, "BettingOptionsPopUp", "Check: button");
            Act(g, "Check");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCheck_Toggle on");
            MyTurn(g, 4);
            g.Until(() => false, 1);
            In(g, "AutoBetPopUp", "AutoCheck: toggle off");
        }
    }

    // Job 6: the blinds: stats lines, blind labels and chips, the dealer button moves to the dealer's seat.
    [Fact]
    public void BlindsAndDealer()
    {
        using (var g = Table())
        {
            See(g, "Seat5", "Dealer");
            SitDown(g);
            See(g, "Seat5", "BetStatusText: \"BigBlind\"");
            In(g, "Seat1", "BetStatusText: \"SmallBlind\"");
            In(g, "Seat3", "Dealer: image Dealer");
            NotIn(g, "Seat5", "Dealer");
            Assert.EndsWith("\n<color=white>bob placed big blind</color>\n<color=white>alice placed small blind</color>", Stats);
            See(g, "SeatPot3", "PotAmount: \"20\"");
            In(g, "SeatPot8", "PotAmount: \"10\"");
            See(g, "Seat5", "PlayerCredit: \"780\"");
        }
    }

    // Job 7: own cards face up, others' backs; flop, turn and river; the player's combination highlighted.
    [Fact]
    public void Cards()
    {
        using (var g = Table())
        {
            SitDown(g);
            MyTurn(g, 1);
            In(g, "Seat3", "PlayerCard1: image Card14");
            In(g, "Seat3", "PlayerCard2: image Card27");
            In(g, "Seat1", "PlayerCard1: image CardBack");
            No(g, "CommunityCards");
            Act(g, "Call");
            MyTurn(g, 2);
            var board = Part(g, "CommunityCards");
            Assert.Contains("CommunityCard1: image Card2\n          LowHighLight", board);
            Assert.Contains("CommunityCard3: image Card28", board);
            Assert.DoesNotContain("CommunityCard4", board);
            In(g, "Seat3", "PlayerCard1: image Card14\n              LowHighLight");
            NotIn(g, "Seat3", "PlayerCard2: image Card27\n              LowHighLight");
            In(g, "Seat3", "WinningCombinationText: \"One Pair\"");
            Act(g, "Check");
            MyTurn(g, 3);
            Act(g, "Call");
            MyTurn(g, 4);
            In(g, "CommunityCards", "CommunityCard4: image Card41");
            In(g, "Seat3", "WinningCombinationText: \"Two Pair\"");
            Act(g, "Bet");
            MyTurn(g, 5);
            In(g, "CommunityCards", "CommunityCard5: image Card7");
        }
    }

    // Job 8: bets fly to the seats' pots and are logged, credits follow, the commission pot counts the bets; the
    // round's end gathers them into the pot, with the commission taken.
    [Fact]
    public void BetsPotAndCommission()
    {
        using (var g = Table())
        {
            SitDown(g);
            MyTurn(g, 1);
            Act(g, "Call");
            See(g, "Seat3", "BetStatusText: \"Call\"");
            See(g, "SeatPot1", "PotAmount: \"20\"");
            In(g, "CommisionPot", "PotCommisionAmount: \"50\"");
            See(g, "Seat3", "PlayerCredit: \"480\"");
            Assert.Contains("player1 called 20", Stats);
            MyTurn(g, 2);
            No(g, "SeatPot");
            In(g, "Pot", "PotAmount: \"60\"");
            Assert.Equal(3, TableManager.instance.DetectedAmt);
            Assert.Contains("\n<color=white>alice called 20</color>\n<color=white>bob checked</color>", Stats);
            Act(g, "Check");
            MyTurn(g, 3);
            Assert.Contains("<color=gray>alice folded</color>", Stats);
            In(g, "CommisionPot", "PotCommisionAmount: \"100\"");
            In(g, "Seat5", "PlayerCredit: \"740\"");
            Act(g, "Call");
            MyTurn(g, 4);
            In(g, "Pot", "PotAmount: \"140\"");
            Assert.Equal(7, TableManager.instance.DetectedAmt);
        }
    }

    // Job 9: the showdown: the winner's coins, toast, credits, combination and highlighted cards; GameRestarted
    // clears the table (the seated player keeps the seat) and the next hand's stakes are placed.
    [Fact]
    public void WinnerAndRestart()
    {
        using (var g = Table())
        {
            SitDown(g);
            foreach (var (turn, action) in new[] { (1, "Call"), (2, "Check"), (3, "Call"), (4, "Bet"), (5, "Check") })
            {
                MyTurn(g, turn);
                Act(g, action);
            }
            See(g, "Seat3", "ToastText: \"$247.00\"");
            In(g, "Seat3", "BetStatusText: \"Winner\"");
            In(g, "Seat3", "PlayerCard2: image Card27\n              HighLight");
            In(g, "CommunityCards", "CommunityCard4: image Card41\n          HighLight");
            NotIn(g, "CommunityCards", "CommunityCard5: image Card7\n          HighLight");
            In(g, "WinningCombinationMessage", "WinningCombiText: \"Two Pair\"");
            Assert.Equal("", Part(g, "Pot"));
            In(g, "Seat5", "PlayerCard1: image CardBack");
            See(g, "Seat3", "PlayerCredit: \"627\"");

            See(g, "SeatPot3", "PotAmount: \"40\"");
            In(g, "Seat5", "BetStatusText: \"BigBlind\"");
            In(g, "SeatPot8", "PotAmount: \"20\"");
            No(g, "CommunityCards");
            No(g, "PlayerCards");
            No(g, "WinningCombinationMessage");
            No(g, Select);
            In(g, "Seat3", "PlayerName: \"player1\"");
            In(g, "Seat1", "PlayerName: \"alice\"");
        }
    }
}
