using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The table (TexasHoldEm) against stubs/Server/replies/table.json: HoldemTable1 (9 seats, no limit) and HoldemTable2
// (5 seats, pot limit) where player1 sits at seat 3 and plays the scripted hand, HoldemTable3 (joined mid-hand),
// HoldemTable4 (player1 already seated).
public class TableTests
{
    const string Replies = "table.json";

    // The lines `show` prints for the first visible object of that name, with its children (a text's own line
    // breaks kept).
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

    // The n-th BetPlaced the server received.
    static string Bet(Game g, int n)
    {
        Assert.True(g.Until(() => Count(g.ServerLog(), "\"cmd\":\"BetPlaced\"") >= n, 60), "no BetPlaced " + n);
        var bet = g.ServerLog().Split('\n').Where(l => l.Contains("<- player1 {\"a\":\"ext\",\"cmd\":\"BetPlaced\"")).ElementAt(n - 1);
        int p = bet.IndexOf("\"p\":");
        return bet.Substring(p, bet.IndexOf('}', p) - p + 1);
    }

    static string Placed(string type, int amount) => "\"p\":{\"BetType:utf\":\"" + type + "\",\"Bet:double\":" + amount + "}";

    // The player's n-th turn has come (each own turn applies the auto options first).
    static void MyTurn(Game g, int n)
    {
        Assert.True(g.Until(() => { lock (g.Log) return g.Log.Count(l => l.Contains("ApplyAutoMethod is called")) >= n; }, 900), "turn " + n + " never came");
        g.Until(() => false, 0.1f);
    }

    static void SitDown(Game g)
    {
        See(g, "MessagePopUp", "Please select your seat");
        g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
        See(g, "Seat3", "PlayerName: \"player1\"");
        g.Do("set BuyInPopUpScript.BuyInAmount_InputField 500");
        g.Do("click BuyInPopUp/Done/Button.Press");
    }

    static SeatInfo Seat(int n) => TableManager.instance.CurrentSeatList[n - 1].GetComponent<SeatInfo>();

    // Job 1: the Info push lays out the table; the connection is reused on coming back; 5 seats; already seated.
    [Fact]
    public void EnterTable()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            See(g, "MessagePopUp", "Please select your seat");
            Assert.Contains("\"a\":\"login\",\"user\":\"player1\",\"pass\":\"secret\",\"zone\":\"LandingZone\"", g.ServerLog());
            Assert.Contains("TableName: \"Holdem Table 1 - 10/20\"", g.Show());
            Assert.DoesNotContain("Loader", g.Show());
            Assert.Contains("PlayerName: \"alice\"", Part(g, "Seat1"));
            Assert.Contains("PlayerCredit: \"1000\"", Part(g, "Seat1"));
            Assert.Contains("image DefaultAvatar", Part(g, "Seat1"));
            Assert.Contains("Dealer: image Dealer", Part(g, "Seat5"));
            Assert.DoesNotContain("Dealer", Part(g, "Seat1"));
            Assert.Equal(7, Count(Part(g, "NineSeats"), "button \"Sit\" -> click Seat"));
            Assert.DoesNotContain("AlreadyExistPopUp", g.Show());

            // Leaving for this table again: the shared connection logs in once more (no second connect).
            g.Do("set ConnectionAndResponseScript.NavigateToScene TexasHoldEm");
            g.Do("click ConnectionAndResponseScript.SendLogoutRequest");
            Assert.True(g.Until(() => g.Logged("Already Connected"), 60));
            See(g, "MessagePopUp", "Please select your seat");
            lock (g.Log) Assert.Single(g.Log, l => l.Contains("Sending Connection Request"));
            Assert.Equal(2, Count(g.ServerLog(), "\"a\":\"join\",\"room\":\"HoldemTable1\""));
        }
        using (var g = new Game("TexasHoldEm", "HoldemTable2", new[] { Replies }))
        {
            See(g, "MessagePopUp", "Please select your seat");
            Assert.DoesNotContain("NineSeats", g.Show());
            Assert.Contains("Seat5", Part(g, "FiveSeats"));
            Assert.Equal(3, Count(Part(g, "FiveSeats"), "button \"Sit\""));
        }
        using (var g = new Game("TexasHoldEm", "HoldemTable4", new[] { Replies }))
        {
            See(g, "AlreadyExistPopUp", "You are already seated");
            Assert.Contains("PlayerName: \"player1\"", Part(g, "Seat3"));
            Assert.DoesNotContain("Please select your seat", g.Show());
            g.Do("click AlreadyExistPopUp/Ok/Button.Press");
            Assert.DoesNotContain("AlreadyExistPopUp", g.Show());
        }
    }

    // Jobs 1 and 9 as a spectator: joining mid-hand replays cards, board, pot and bets; the hand ends (winner, refund);
    // GameRestarted clears the table and offers a seat; GameAndPlayersInfo seats carol.
    [Fact]
    public void JoinMidHandAndWatchItEnd()
    {
        using (var g = new Game("TexasHoldEm", "HoldemTable3", new[] { Replies }))
        {
            See(g, "SeatPot5", "PotAmount: \"20\"");
            Assert.Contains("PlayerCard2: image CardBack", Part(g, "Seat1"));
            See(g, "CommunityCards", "CommunityCard3: image Card28");
            Assert.DoesNotContain("CommunityCard4", g.Show());
            Assert.Contains("PotAmount: \"40\"", Part(g, "Pot"));
            Assert.Contains("Please select your seat", g.Show());

            See(g, "Seat5", "BetStatusText: \"Winner\"");
            See(g, "Seat5", "ToastText: \"$66.00\"");
            See(g, "Seat1", "BetStatusText: \"Refund\"");
            Assert.Contains("PlayerCard1: image Card3", Part(g, "Seat5"));
            Assert.Contains("WinningCombiText: \"Flush\"", g.Show());

            See(g, "Seat2", "PlayerName: \"carol\"");
            Assert.DoesNotContain("CommunityCards", g.Show());
            Assert.DoesNotContain("PlayerCards", g.Show());
            Assert.DoesNotContain("WinningCombinationMessage", g.Show());
            Assert.Contains("Please select your seat", g.Show());
            Assert.Contains("button \"Sit\" -> click Seat3/SeatInfo.OnSeatMeButtonClick", Part(g, "Seat3"));
        }
    }

    // Job 2: watching only, a Sit click asks for nothing.
    [Fact]
    public void WatchOnly()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            See(g, "MessagePopUp", "Please select your seat");
            g.Do("click TableManager.OnClickWatchGame");
            g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
            g.Until(() => false, 2);
            Assert.DoesNotContain("GetBalance", g.ServerLog());
            Assert.DoesNotContain("BuyInPopUp", g.Show());
            Assert.Contains("button \"Sit\"", Part(g, "Seat3"));
        }
    }

    // Job 3: Sit -> balance -> buy-in popup and reservation countdown; cancel and time-out free the seat; Done joins;
    // a low balance shows BuyChipPopUp instead.
    [Fact]
    public void TakeSeat()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            See(g, "MessagePopUp", "Please select your seat");
            g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
            See(g, "BuyInPopUp", "Timer: \"00:30\"");
            Assert.Contains("{\"seatNumber:int\":3}", g.ServerLog());
            var popup = Part(g, "BuyInPopUp");
            Assert.Contains("Header: \"Holdem Table 1\"", popup);
            Assert.Contains("PlayMoneyChips: \"5000\"", popup);
            Assert.Contains("MinAmount: \"100\"", popup);
            Assert.Contains("MaxAmount: \"1000\"", popup);
            Assert.Contains("BuyInAmount: input \"100\"", popup);
            Assert.Contains("PlayerName: \"player1\"", Part(g, "Seat3"));
            g.Do("set BuyInPopUpScript.BuyInScrollBar 0.5");
            Assert.Contains("BuyInAmount: input \"550\"", Part(g, "BuyInPopUp"));
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 5000");
            Assert.Contains("BuyInAmount: input \"1000\"", Part(g, "BuyInPopUp"));
            g.Do("click BuyInPopUpScript.OnMinButtonClick");
            Assert.Contains("BuyInScrollValue: \"100\"", Part(g, "BuyInPopUp"));
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 325");
            Assert.Contains("BuyInScrollBar: slider 0.25", Part(g, "BuyInPopUp"));

            g.Do("click BuyInPopUp/Cancel/Button.Press");
            See(g, "Seat3", "button \"Sit\"");
            Gone(g, "BuyInPopUp");
            Assert.Contains("Please select your seat", g.Show());

            // Left to run out, the hold time gives the seat back too.
            g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
            See(g, "Seat3", "PlayerName: \"player1\"");
            See(g, "Seat3", "button \"Sit\"");
            Gone(g, "BuyInPopUp");
            Assert.Equal(2, Count(g.ServerLog(), "<- player1 {\"a\":\"ext\",\"cmd\":\"SeatCancellation\",\"p\":{\"seatNumber:int\":3}"));

            g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
            See(g, "Seat3", "PlayerName: \"player1\"");
            g.Do("set BuyInPopUpScript.BuyInAmount_InputField 500");
            g.Do("click BuyInPopUp/Done/Button.Press");
            Assert.Contains("\"cmd\":\"JoinIn\",\"p\":{\"gameAmt:double\":500,\"seatNumber:int\":3}", g.ServerLog());
            See(g, "Seat3", "PlayerCredit: \"500\"");
            Gone(g, "BuyInPopUp");
            Assert.DoesNotContain("button \"Sit\"", g.Show());
            Assert.Equal(3, TableManager.instance.MySeatNumber);
            Assert.True(JoinInResponse.instance.JoinInStatus);
            g.Until(() => false, 40);
            Assert.Equal(2, Count(g.ServerLog(), "\"cmd\":\"SeatCancellation\",\"p\""));
        }
        using (var g = new Game("TexasHoldEm", Replies, "table-lowbalance.json"))
        {
            See(g, "MessagePopUp", "Please select your seat");
            g.Do("click Seat3/SeatInfo.OnSeatMeButtonClick");
            See(g, "BuyChipPopUp", "not have enough chips");
            g.Until(() => false, 1);
            Assert.DoesNotContain("BuyInPopUp", g.Show());
            Assert.DoesNotContain("PlayerName: \"player1\"", g.Show());
        }
    }

    // Job 4: the turn's buttons, labels, timer and bar; each action sends BetPlaced with its type and amount
    // (no limit at once; pot limit through the bet and raise popups).
    [Fact]
    public void YourTurn()
    {
        using (var g = new Game("TexasHoldEm", Replies))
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
            Assert.Contains("ProgressBar", Part(g, "Seat3"));
            g.Do("click BettingOptionsManager.OnRaiseClick");
            Assert.Equal(Placed("Bet", 40), Bet(g, 1));
            Gone(g, "BettingOptionsPopUp");
            Assert.DoesNotContain("ProgressBar", g.Show());

            MyTurn(g, 2);
            options = Part(g, "BettingOptionsPopUp");
            Assert.Contains("Check: button \"Check\"", options);
            Assert.Contains("Bet: button \"Bet\"", options);
            Assert.DoesNotContain("Call", options);
            g.Do("click BettingOptionsManager.OnCheckClick");
            Assert.Equal(Placed("Check", 0), Bet(g, 2));
            MyTurn(g, 3);
            g.Do("click BettingOptionsManager.OnFoldClick");
            Assert.Equal(Placed("Fold", -1), Bet(g, 3));
            MyTurn(g, 4);
            g.Do("click BettingOptionsManager.OnBetClick");
            Assert.Equal(Placed("Bet", 60), Bet(g, 4));
            MyTurn(g, 5);
            g.Do("click BettingOptionsManager.OnAllInClick");
            Assert.Equal(Placed("Bet", 380), Bet(g, 5));
        }
        using (var g = new Game("TexasHoldEm", "HoldemTable2", new[] { Replies }))
        {
            SitDown(g);
            MyTurn(g, 1);
            g.Do("click BettingOptionsManager.OnCallClick");
            Assert.Equal(Placed("Bet", 20), Bet(g, 1));
            MyTurn(g, 2);
            g.Do("click BettingOptionsManager.OnBetClick");
            See(g, "BetPopUp", "MaxAmount: \"480\"");
            Assert.Contains("HalfPot: button \"30\"", Part(g, "BetPopUp"));
            Assert.Contains("Pot: button \"60\"", Part(g, "BetPopUp"));
            g.Do("click BetPopUpHandler.OnClickHalfPotBtn");
            Assert.Contains("Amount: input \"30\"", Part(g, "BetPopUp"));
            g.Do("click BetPopUp/Ok/Button.Press");
            Assert.Equal(Placed("Bet", 30), Bet(g, 2));
            Gone(g, "BetPopUp");
            MyTurn(g, 3);
            g.Do("click BettingOptionsManager.OnRaiseClick");
            See(g, "RaisePopUp", "MinAmount: \"80\"");
            Gone(g, "BettingOptionsPopUp");
            g.Do("set RaisePopUpHandler.RaiseScrollBar 1");
            Assert.Contains("Amount: input \"480\"", Part(g, "RaisePopUp"));
            g.Do("set RaisePopUpHandler.RaiseScrollBar 0.5");
            Assert.Contains("Amount: input \"280\"", Part(g, "RaisePopUp"));
            g.Do("click RaisePopUp/Ok/Button.Press");
            Assert.Equal(Placed("Bet", 280), Bet(g, 3));
        }
    }

    // Job 5: an auto option ticked while others act plays the player's next turn and is cleared; auto-call gives
    // way to the buttons when there is no bet to call.
    [Fact]
    public void AutoActions()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            SitDown(g);
            MyTurn(g, 1);
            g.Do("click BettingOptionsManager.OnCallClick");
            See(g, "AutoBetPopUp", "AutoCheck: toggle off");
            g.Do("set BettingOptionsManager.AutoCheck_Toggle on");
            MyTurn(g, 2);
            Assert.Equal(Placed("Check", 0), Bet(g, 2));
            Assert.False(BettingOptionsManager.instance.AutoCheck_Toggle.isOn);
            Assert.False(BettingOptionsManager.instance.IsAutoCheck);
            Assert.DoesNotContain("BettingOptionsPopUp", g.Show());

            // Facing bob's bet, check/fold folds.
            See(g, "Seat5", "BetStatusText: \"Bet\"");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCheck_Fold_Toggle on");
            MyTurn(g, 3);
            Assert.Equal(Placed("Fold", -1), Bet(g, 3));
            Assert.False(BettingOptionsManager.instance.IsAutoCheck_Fold);

            MyTurn(g, 4);
            g.Until(() => false, 0.5f);
            g.Do("click BettingOptionsManager.OnBetClick");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoFold_Toggle on");
            MyTurn(g, 5);
            Assert.Equal(Placed("Fold", -1), Bet(g, 5));
            Assert.False(BettingOptionsManager.instance.AutoFold_Toggle.isOn);
        }
        using (var g = new Game("TexasHoldEm", Replies))
        {
            SitDown(g);
            MyTurn(g, 1);
            g.Do("click BettingOptionsManager.OnCallClick");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCall_Toggle on");
            MyTurn(g, 2);
            See(g, "BettingOptionsPopUp", "Bet: button \"Bet\"");
            Assert.Equal(1, Count(g.ServerLog(), "<- player1 {\"a\":\"ext\",\"cmd\":\"BetPlaced\""));
            Assert.False(BettingOptionsManager.instance.AutoCall_Toggle.isOn);
            g.Do("click BettingOptionsManager.OnCheckClick");
            See(g, "Seat5", "BetStatusText: \"Bet\"");
            See(g, "AutoBetPopUp");
            g.Do("set BettingOptionsManager.AutoCall_Toggle on");
            MyTurn(g, 3);
            Assert.Equal(Placed("Bet", 40), Bet(g, 3));
        }
    }

    // Job 6: the blinds: stats lines, blind labels and chips, the dealer button moves to the dealer's seat.
    [Fact]
    public void BlindsAndDealer()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            See(g, "Seat5", "Dealer");
            SitDown(g);
            See(g, "Seat5", "BetStatusText: \"BigBlind\"");
            Assert.Contains("BetStatusText: \"SmallBlind\"", Part(g, "Seat1"));
            Assert.Contains("Dealer: image Dealer", Part(g, "Seat3"));
            Assert.DoesNotContain("Dealer", Part(g, "Seat5"));
            Assert.EndsWith("\n<color=white>bob placed big blind</color>\n<color=white>alice placed small blind</color>", TableManager.instance.tableStatsText.text);
            See(g, "SeatPot3", "PotAmount: \"20\"");
            Assert.Contains("PotAmount: \"10\"", Part(g, "SeatPot8"));
            Assert.Contains("PlayerCredit: \"780\"", Part(g, "Seat5"));
        }
    }

    // Job 7: own cards face up, others' backs; flop, turn and river; the player's combination highlighted.
    [Fact]
    public void Cards()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            SitDown(g);
            MyTurn(g, 1);
            Assert.Contains("PlayerCard1: image Card14", Part(g, "Seat3"));
            Assert.Contains("PlayerCard2: image Card27", Part(g, "Seat3"));
            Assert.Contains("PlayerCard1: image CardBack", Part(g, "Seat1"));
            Assert.Contains("PlayerCard2: image CardBack", Part(g, "Seat5"));
            Assert.DoesNotContain("CommunityCards", g.Show());
            g.Do("click BettingOptionsManager.OnCallClick");
            MyTurn(g, 2);
            var board = Part(g, "CommunityCards");
            Assert.Contains("CommunityCard1: image Card2\n          LowHighLight", board);
            Assert.Contains("CommunityCard3: image Card28", board);
            Assert.DoesNotContain("CommunityCard4", board);
            Assert.Contains("PlayerCard1: image Card14\n              LowHighLight", Part(g, "Seat3"));
            Assert.DoesNotContain("PlayerCard2: image Card27\n              LowHighLight", Part(g, "Seat3"));
            Assert.Contains("WinningCombinationText: \"One Pair\"", Part(g, "Seat3"));
            g.Do("click BettingOptionsManager.OnCheckClick");
            MyTurn(g, 3);
            g.Do("click BettingOptionsManager.OnCallClick");
            MyTurn(g, 4);
            Assert.Contains("CommunityCard4: image Card41", Part(g, "CommunityCards"));
            Assert.Contains("WinningCombinationText: \"Two Pair\"", Part(g, "Seat3"));
            g.Do("click BettingOptionsManager.OnBetClick");
            MyTurn(g, 5);
            Assert.Contains("CommunityCard5: image Card7", Part(g, "CommunityCards"));
        }
    }

    // Job 8: bets fly to the seats' pots and are logged, credits follow, the commission pot counts the bets; the
    // round's end gathers them into the pot, with the commission taken.
    [Fact]
    public void BetsPotAndCommission()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            SitDown(g);
            MyTurn(g, 1);
            g.Do("click BettingOptionsManager.OnCallClick");
            See(g, "Seat3", "BetStatusText: \"Call\"");
            See(g, "SeatPot1", "PotAmount: \"20\"");
            Assert.Contains("PlayerCredit: \"480\"", Part(g, "Seat3"));
            Assert.Contains("PotCommisionAmount: \"50\"", Part(g, "CommisionPot"));
            Assert.Contains("player1 called 20", TableManager.instance.tableStatsText.text);
            MyTurn(g, 2);
            Assert.DoesNotContain("SeatPot", g.Show());
            Assert.Contains("PotAmount: \"60\"", Part(g, "Pot"));
            Assert.Equal(3, TableManager.instance.DetectedAmt);
            Assert.Contains("\n<color=white>alice called 20</color>\n<color=white>bob checked</color>", TableManager.instance.tableStatsText.text);
            g.Do("click BettingOptionsManager.OnCheckClick");
            MyTurn(g, 3);
            Assert.Contains("<color=gray>alice folded</color>", TableManager.instance.tableStatsText.text);
            Assert.Contains("PotCommisionAmount: \"100\"", Part(g, "CommisionPot"));
            Assert.Contains("PlayerCredit: \"740\"", Part(g, "Seat5"));
            g.Do("click BettingOptionsManager.OnCallClick");
            MyTurn(g, 4);
            Assert.Contains("PotAmount: \"140\"", Part(g, "Pot"));
            Assert.Equal(7, TableManager.instance.DetectedAmt);
        }
    }

    // Job 9: the showdown: the winner's coins, toast, credits, combination and highlighted cards; GameRestarted
    // clears the table (the seated player keeps the seat) and the next hand's stakes are placed.
    [Fact]
    public void WinnerAndRestart()
    {
        using (var g = new Game("TexasHoldEm", Replies))
        {
            SitDown(g);
            foreach (var (turn, action) in new[] { (1, "Call"), (2, "Check"), (3, "Call"), (4, "Bet"), (5, "Check") })
            {
                MyTurn(g, turn);
                g.Do("click BettingOptionsManager.On" + action + "Click");
            }
            See(g, "Seat3", "ToastText: \"$247.00\"");
            Assert.Contains("BetStatusText: \"Winner\"", Part(g, "Seat3"));
            Assert.Contains("PlayerCard2: image Card27\n              HighLight", Part(g, "Seat3"));
            Assert.Contains("CommunityCard4: image Card41\n          HighLight", Part(g, "CommunityCards"));
            Assert.DoesNotContain("CommunityCard5: image Card7\n          HighLight", Part(g, "CommunityCards"));
            Assert.Contains("WinningCombiText: \"Two Pair\"", Part(g, "WinningCombinationMessage"));
            Assert.DoesNotContain("  Pot", g.Show());
            Assert.Contains("PlayerCard1: image CardBack", Part(g, "Seat5"));
            See(g, "Seat3", "PlayerCredit: \"627\"");

            See(g, "SeatPot3", "PotAmount: \"40\"");
            Assert.Contains("BetStatusText: \"BigBlind\"", Part(g, "Seat5"));
            Assert.Contains("PotAmount: \"20\"", Part(g, "SeatPot8"));
            Assert.DoesNotContain("CommunityCards", g.Show());
            Assert.DoesNotContain("PlayerCards", g.Show());
            Assert.DoesNotContain("WinningCombinationMessage", g.Show());
            Assert.DoesNotContain("Please select your seat", g.Show());
            Assert.Contains("PlayerName: \"player1\"", Part(g, "Seat3"));
            Assert.Contains("PlayerName: \"alice\"", Part(g, "Seat1"));
        }
    }
}
