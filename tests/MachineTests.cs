/*
 * Each test logs in through the lobby with Game.Open and then drives CherryPop: it clicks sprite
 * buttons where the camera shows them and lets frames run. It reads VegasSlots and UserData
 * fields, TextMesh values, drawn GUI and the server's request log. Result reads the machine's
 * private result array by reflection. The tests compare entries 0 and 1 with schedule values,
 * entries 2 to 13 with the twelve cells on the reels, and entry 14 with the spin's payout. Face
 * rebuilds those twelve cells from the stopped reel strips.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The CherryPop scene, logged in through the lobby against the server stand-in, its
/// sprite buttons clicked where the camera shows them.
/// </summary>
public class MachineTests
{
    /// <summary>
    /// Looked up afresh on each use rather than cached.
    /// </summary>
    private static VegasSlots Machine { get { return Game.Find<VegasSlots>(); } }

    /// <summary>Clicks the Spin button where a player sees it.</summary>
    private static void ClickSpin()
    {
        // In these tests buttonInfo[0] is Spin, buttonInfo[1] opens the coupon window and
        // buttonInfo[2] opens the clear dialog.
        Game.ClickSprite(Machine.buttonInfo[0].sprite);
    }

    private static int[] Result()
    {
        return Game.Field<int[]>(Machine, "result");
    }

    private static bool ReelsStopped()
    {
        return Machine.reelInfo.All(r => !r.spinning);
    }

    /// <summary>The icons that stand in the three rows when the reels have stopped.</summary>
    private static int[] Face()
    {
        ReelInfo[] reels = Machine.reelInfo;
        // Cell runs 0 to 11: the reel is cell % 4 and the row is cell / 4, counted back from the
        // end of that reel's strip. Cell 5 reads reel 1 at slotOrder[Length - 2], so the order
        // matches the result's row-major cells.
        return Enumerable.Range(0, 12).Select(cell => reels[cell % 4].slotOrder[reels[cell % 4].slotOrder.Length - 1 - cell / 4].ID).ToArray();
    }

    [Fact]
    public void OpeningTheMachineShowsTheAccountAndLoadsItsSchedule()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            // player1 starts with 10,000 credits, no gifts and a bet of 100. The event counters
            // read 3, 1, 2, 2, 2, and four schedule entries are loaded.
            Assert.Equal("10,000", Game.Text("Credit_Value"));
            Assert.Equal("0", Game.Text("Gift_Value"));
            Assert.Equal("100", Game.Text("betSprite"));
            Assert.Equal("Machine 01", Game.Text("Device_Value"));
            Assert.Equal(new[] { "3", "1", "2", "2", "2" }, new[] { "Value1", "Value2", "Value3", "Value4", "Value5" }.Select(Game.Text));
            Assert.Equal(4, user.static_Hashmap.Count);
            Assert.Equal(4, user.event_Hashmap.Count);
            Assert.Equal("1", PlayerPrefs.GetString("lottery_spin_seq"));
            Assert.Equal(4, Machine.reelInfo.Length);
            // Each reel strip holds 12 + 20 = 32 symbols.
            Assert.Equal(12 + 20, Machine.reelInfo[0].slotOrder.Length);
            Assert.False(Engine.HasQuit);
        }
    }

    [Fact]
    public void WithoutALoggedInDeviceOrItsStatsTheMachineQuits()
    {
        using (Game game = new Game())
        {
            // Loading the machine without a logged-in device quits at once. After a login with the
            // server gone, it quits within a second of loading.
            Engine.LoadScene("CherryPop");
            Engine.Frame();
            Assert.True(Engine.HasQuit);

            game.LogIn("player1", "1234");
            Engine.HasQuit = false;
            game.Server.Dispose();
            Engine.LoadScene("CherryPop");
            Engine.Run(1f);
            Assert.True(Engine.HasQuit);
        }
    }

    [Fact]
    public void ASpinTakesTheBetStopsOnTheScheduleAndPaysItsWin()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            Engine.Sounds.Clear();
            ClickSpin();
            // The first spin takes the 100 bet from 10,000, hides Spin and shows Stop. Its
            // scheduled result starts 1, 1 and pays 1000.
            Assert.Equal(9900, user.coins);
            Assert.False(Machine.buttonInfo[0].sprite.activeSelf);
            Assert.True(Machine.stopButton.activeSelf);
            Assert.Equal(new[] { 1, 1 }, Result().Take(2));
            Assert.Equal(1000, Result()[14]);
            Assert.Contains("5", user.staticCode.Substring(1));

            Assert.True(Game.RunUntil(ReelsStopped, 10f));
            Assert.Equal(Result().Skip(2).Take(12), Face());
            // Every reel must come to rest exactly on its targetPosition.
            Assert.All(Machine.reelInfo, r => Assert.Equal(r.targetPosition, r.reel.transform.position.y));
            Assert.True(Game.RunUntil(() => user.gifts == 1000, 3f));
            Assert.True(user.Win.activeSelf);
            Assert.Contains("audioInfo3", Engine.Sounds);
            Assert.Contains("audioInfo4", Engine.Sounds);
            string lines = user.staticCode.Substring(1);
            // Each character of staticCode after the first belongs to one line, and a line flashes
            // only if its character is not '0'. For the middle part "050", only line2 would flash.
            Assert.Equal(lines.Select(c => c != '0'), new[] { user.line1Sprite, user.line2Sprite, user.line3Sprite }.Select(l => l.GetComponent<barLine>().isChangecolor));
            // The first logged request reports the win as point=1000 with event_kind "G_" plus the
            // code.
            Assert.Contains("point=1000&event_kind=G_" + user.staticCode, game.Server.Log[0]);

            // Spins continue on their own: the second starts within 20 seconds, with the first win
            // on the gift counter and the Win picture hidden. The background is green, the colour
            // that multiplier 2 gives in the component tests.
            Assert.True(Game.RunUntil(() => user.spin_count == 2, 20f));
            Assert.Equal("1,000", Game.Text("Gift_Value"));
            Assert.False(user.Win.activeSelf);
            Assert.Equal(Color.green, GameObject.Find("Stat_Background").GetComponent<SpriteRenderer>().color);
            Assert.Equal(4000, Result()[14]);

            // The third spin is a scheduled loss, with entry 1 and the payout both 0, and its stop
            // plays audioInfo0.
            Assert.True(Game.RunUntil(() => user.spin_count == 3, 30f));
            Assert.Equal(0, Result()[1]);
            Assert.Equal(0, Result()[14]);
            Engine.Sounds.Clear();
            Assert.True(Game.RunUntil(ReelsStopped, 10f));
            Assert.Equal(Result().Skip(2).Take(12), Face());
            Assert.Contains("audioInfo0", Engine.Sounds);
        }
    }

    [Fact]
    public void StopEndsTheAutomaticSpinsAfterTheCurrentOne()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            ClickSpin();
            Engine.Run(0.5f);
            // Stop pressed half a second into the first spin hides itself. The spin under way
            // finishes and no further spin starts, even five seconds later.
            Game.ClickSprite(Machine.stopButton);
            Assert.False(Machine.stopButton.activeSelf);
            Assert.True(Game.RunUntil(() => !Machine.spinning, 20f));
            Engine.Run(5f);
            Assert.Equal(1f, user.spin_count);
            Assert.True(Machine.buttonInfo[0].sprite.activeSelf);
            // The Spin button returns with its material colour back to white.
            Assert.Equal(Color.white, Machine.buttonInfo[0].sprite.GetComponent<SpriteRenderer>().material.color);
        }
    }

    [Fact]
    public void TheScheduleStartsBarModeThenSevenMode()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            ClickSpin();
            // The schedule enters bar mode on the fourth spin. fevSprite reads 6 and Value3 0, the
            // result starts 2, 2 and pays 50 * 100 * 2 = 10,000, and the cells hold only ids 7, 8,
            // 9 and 11 with at least one 7.
            Assert.True(Game.RunUntil(() => user.gameMode == 1, 120f));
            Assert.Equal(4f, user.spin_count);
            Assert.Equal("6", Game.Text("fevSprite"));
            Assert.Equal("0", Game.Text("Value3"));
            Assert.Equal(new[] { 2, 2 }, Result().Take(2));
            Assert.Equal(50 * 100 * 2, Result()[14]);
            Assert.All(Result().Skip(2).Take(12), id => Assert.Contains(id, new[] { 7, 8, 9, 11 }));
            Assert.Contains(Result().Skip(2).Take(12), id => id == 7);

            // Back in normal play, eventSeqn[2] has reached 6 and Value3 reads 2 again.
            Assert.True(Game.RunUntil(() => user.gameMode == 0, 120f));
            Assert.Equal(6, user.eventSeqn[2]);
            Assert.Equal("2", Game.Text("Value3"));

            // Seven mode plays code "A": the result starts 10, 2 and pays 100 * 25 * 100 =
            // 250,000, with two cells of id 11 and ten of id 10.
            Assert.True(Game.RunUntil(() => user.gameMode == 2, 120f));
            Assert.Equal("A", user.staticCode);
            Assert.Equal(new[] { 10, 2 }, Result().Take(2));
            Assert.Equal(100 * 25 * 100, Result()[14]);
            Assert.Equal(2, Result().Skip(2).Take(12).Count(id => id == 11));
            Assert.Equal(10, Result().Skip(2).Take(12).Count(id => id == 10));
            Assert.True(Game.RunUntil(ReelsStopped, 10f));
            int gifts = user.gifts;
            Assert.True(Game.RunUntil(() => user.gifts == gifts + 250000, 5f));
            // Once the reels stop, the 250,000 lands on the gifts and exactly ten symbols flash,
            // as many as the cells of id 10. The server log records S_A.
            Assert.Equal(10, Machine.reelInfo.Sum(r => r.slotOrder.Count(s => s.flash != null && s.flash.activeSelf)));
            Assert.Contains(game.Server.Log, line => line.Contains("point=250000&event_kind=S_A"));
        }
    }

    [Fact]
    public void AMiniCodeFromTheLogIsPlayedTwentyFiveSpinsLater()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            ClickSpin();
            // The mini code appears during the first spin. It has four characters that sort to
            // "002K" and is saved in PlayerPrefs.
            Assert.True(Game.RunUntil(() => user.miniCode != string.Empty, 10f));
            Assert.Equal(4, user.miniCode.Length);
            Assert.Equal("002K", new string(user.miniCode.OrderBy(c => c).ToArray()));
            Assert.Equal(user.miniCode, PlayerPrefs.GetString("miniCode"));
            int spins = 0;
            int[] last = Result();
            Assert.True(Game.RunUntil(() =>
            {
                // Arrays are compared by reference, so spins counts each new result array, i.e.
                // each new spin, whatever its contents.
                if (Result() != last)
                {
                    last = Result();
                    spins++;
                }
                return Result()[1] == 3;
            }, 600f));
            // The shot, marked by entry 1 being 3, comes 26 or 27 spins later and pays 2 * 50 *
            // 100. The log records shot_2, and the mini code is cleared.
            Assert.InRange(spins, 26, 27);
            Assert.Equal(2 * 50 * 100, Result()[14]);
            Assert.True(Game.RunUntil(ReelsStopped, 10f));
            Assert.Contains(game.Server.Log, line => line.Contains("event_kind=shot_2"));
            Assert.Equal(string.Empty, user.miniCode);
        }
    }

    [Fact]
    public void ANewScheduleRoundStartsAtTheSection()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player2", "5678");
            ClickSpin();
            // For player2 the schedule moves to round "2" within 60 seconds. spin_count is back at
            // 0 and two new entries are loaded.
            Assert.True(Game.RunUntil(() => PlayerPrefs.GetString("lottery_spin_seq") == "2", 60f));
            Assert.Equal(0f, user.spin_count);
            Assert.Equal(2, user.static_Hashmap.Count);
        }
    }

    [Fact]
    public void ClearMovesTheGiftsBelowFiveThousandToCoinsAndCancelCloses()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player2", "5678");
            // Clear opens its dialog; (530, 325) dismisses it and leaves the 6200 gifts untouched.
            Game.ClickSprite(Machine.buttonInfo[2].sprite);
            Assert.True(Game.Shows("BONUS를 저장 하시겠습니까?"));
            Game.Click(530, 325);
            Assert.False(Game.Shows("BONUS를 저장 하시겠습니까?"));
            Assert.Equal(6200, user.gifts);

            Game.ClickSprite(Machine.buttonInfo[2].sprite);
            // (270, 325) confirms: the gifts go to coins, 6200, and the pig money is 0. Exactly
            // one request is logged, with point=-1200 and kind=Clear.
            Game.Click(270, 325);
            Assert.False(Game.Shows("BONUS를 저장 하시겠습니까?"));
            Assert.Equal(0, user.gifts);
            Assert.Equal(6200, user.coins);
            Assert.Equal(0, user.pigMoney);
            Assert.Contains("point=-1200&event_kind=&kind=Clear", game.Server.Log.Single());
        }
    }

    [Fact]
    public void CouponOpensAWindowWhoseOkGoesToTheLobbyAndSetCouponAddsAGoodCode()
    {
        const string window = "The free charge (AD).";
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            // Coupon opens a window with a text field; (530, 395) closes it.
            Game.ClickSprite(Machine.buttonInfo[1].sprite);
            Assert.True(Game.Shows(window));
            Assert.Contains(Engine.Drawn, d => d.kind == "TextField");
            Game.Click(530, 395);
            Assert.False(Game.Shows(window));

            Engine.Sounds.Clear();
            // SetCoupon is started directly. The code FREE1000 adds 1000 to reach 11,000, saves
            // Coins, plays audioInfo2 and logs a single Coupon request.
            Machine.StartCoroutine(Machine.SetCoupon("FREE1000"));
            Engine.Run(0.1f);
            Assert.Equal(11000, user.coins);
            Assert.Equal(11000f, PlayerPrefs.GetFloat("Coins"));
            Assert.Equal(new[] { "audioInfo2" }, Engine.Sounds);
            Assert.Contains("point=1000&event_kind=&kind=Coupon", game.Server.Log.Single());
            // The same code a second time is rejected with a popup whose OK at (405, 285) closes
            // it, and the coins stay at 11,000.
            Machine.StartCoroutine(Machine.SetCoupon("FREE1000"));
            Engine.Run(0.1f);
            Assert.True(Game.Shows("없는 프로모션 번호 입니다."));
            Assert.Equal(11000, user.coins);
            Game.Click(405, 285);
            Assert.False(Game.Shows("없는 프로모션 번호 입니다."));

            Game.ClickSprite(Machine.buttonInfo[1].sprite);
            // (270, 395) in the coupon window goes back to the Lobby.
            Game.Click(270, 395);
            Assert.Equal("Lobby", Engine.SceneName);
        }
    }

    [Fact]
    public void AFailedRequestShowsTheNetworkWindowUntilItsOk()
    {
        const string window = "While the network is not smooth. Please wait.";
        using (Game game = new Game())
        {
            UserData user = game.Open("player1", "1234");
            // With the server gone, a spin shows the network window within a second, and (517,
            // 330) closes it.
            game.Server.Dispose();
            ClickSpin();
            Assert.True(Game.RunUntil(() => Game.Shows(window), 1f));
            Game.Click(517, 330);
            Assert.False(Game.Shows(window));

            // A coupon request also shows the network window, and the coins stay at 9900, the bet
            // already taken.
            Machine.StartCoroutine(Machine.SetCoupon("FREE1000"));
            Engine.Run(0.1f);
            Assert.True(Game.Shows(window));
            Assert.Equal(9900, user.coins);
        }
    }

    [Fact]
    public void EscapeTwiceGoesToTheLobbyAndTheNoticeGoesAfterThreeSeconds()
    {
        const string notice = "! Press again the 'Back' button to go to the lobby.";
        using (Game game = new Game())
        {
            game.Open("player1", "1234");
            // One Escape shows the notice, which goes after three seconds. Two more presses return
            // to the Lobby without quitting and clear device_id.
            Game.Press(KeyCode.Escape);
            Assert.True(Game.Shows(notice));
            Engine.Run(3.1f);
            Assert.False(Game.Shows(notice));

            Game.Press(KeyCode.Escape);
            Game.Press(KeyCode.Escape);
            Assert.Equal("Lobby", Engine.SceneName);
            Assert.Equal(string.Empty, PlayerPrefs.GetString("device_id"));
            Assert.False(Engine.HasQuit);
        }
    }

    [Fact]
    public void TheInsertCoinPictureShowsWhenCreditIsBelowTheBet()
    {
        using (Game game = new Game())
        {
            UserData user = game.Open("player2", "5678");
            Assert.False(Game.Shows("InsertCoinImage"));
            // Zeroing the coins and setting 199 gifts must bring up the insert-coin picture on the
            // very next frame.
            user.coins = 0;
            user.gifts = 199;
            Engine.Frame();
            Assert.True(Game.Shows("InsertCoinImage"));
        }
    }

    [Fact]
    public void TheFrameRateShowsThirtyFive()
    {
        using (Game game = new Game())
        {
            game.Open("player1", "1234");
            Engine.Run(1f);
            // After one second the frame counter shows 35.
            Assert.Equal("35", Game.Text("Frame_Value"));
        }
    }
}
