/*
 * Each test loads CherryPop without running a frame, clears PlayerPrefs and sets the event flag
 * through setConfigure. It then calls UserData's and VegasSlots' methods directly and checks their
 * return values and fields. The bet is 200 in these tests, so payouts are multiples of 200. Cells
 * takes the twelve reel cells from a result array, skipping entries 0 and 1 and everything from
 * entry 14, the payout, on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the machine's play rests on: UserData's payouts, code mixing, schedule, reel results,
/// sounds, event counters and mode checks, and VegasSlots' reel speed, on the CherryPop scene's own
/// objects after Awake (no frame runs, so Start does not quit for want of a device).
/// </summary>
public class RuleTests
{
    private static UserData Awake(string events)
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.LoadScene("CherryPop");
        UserData user = Game.Find<UserData>();
        user.setConfigure(events);
        return user;
    }

    private static int[] Cells(int[] result)
    {
        return result.Skip(2).Take(12).ToArray();
    }

    [Fact]
    public void GetMoneyAddsTheThreeLinesTimesTheBetThenTheMultiplier()
    {
        UserData user = Awake("Y");
        // "2C0K" pays lines C and K, 20 and 50 times the 200 bet, then times the leading 2: 70 *
        // 200 * 2 = 28,000.
        Assert.Equal((20 + 50) * 200 * 2, user.getMoney("2C0K"));
        Assert.Equal(10 * 200 * 11, user.getMoney("B500"));
        // Leading "5" with no line ("000") pays nothing.
        Assert.Equal(0, user.getMoney("5000"));
        // "1ⅴ00" pays 250 times the bet with events on ("Y") and 6 times with them off ("N").
        Assert.Equal(250 * 200, user.getMoney("1ⅴ00"));
        user.setConfigure("N");
        Assert.Equal(6 * 200, user.getMoney("1ⅴ00"));
        // set37startMoney("7") makes S worth 7, paying 1400 and showing "1,400" in Value37st.
        user.set37startMoney("7");
        Assert.Equal(7 * 200, user.getMoney("100S"));
        Assert.Equal("1,400", user.Value37st.text);
    }

    [Fact]
    public void SetMixingKeepsTheMultiplierAndPutsLayoutKindsOnTheirLines()
    {
        UserData user = Awake("Y");
        // setMixing shuffles, so sixty rounds give each check many random layouts to hold across.
        for (int i = 0; i < 60; i++)
        {
            string plain = user.setMixing("3C5K");
            Assert.Equal('3', plain[0]);
            Assert.Equal("5CK", new string(plain.Skip(1).OrderBy(c => c).ToArray()));
            // 'ⅴ' keeps position 2 after mixing, while 'a' must not stay there. A code shorter
            // than four, "0C", is padded to four characters.
            Assert.Equal('ⅴ', user.setMixing("2ⅴ00")[2]);
            Assert.NotEqual('a', user.setMixing("1a00")[2]);
            Assert.Equal("000C", new string(user.setMixing("0C").OrderBy(c => c).ToArray()));
        }
    }

    [Fact]
    public void SetStatictsSplitsTheScheduleAndCountsThePlayedBonusHits()
    {
        UserData user = Awake("Y");
        user.spin_count = 5;
        // Entries are "spin,code" pairs joined by '^'. Plain codes go to static_Hashmap keyed by
        // spin. Entries starting with E, S or '7' end up in event_Hashmap under keys "2_1", "9_1"
        // and "8_2", the last two holding "A" and "7".
        user.setStaticts("2,1C00^4,1C00^9,1C00^1,E2K00^1,SA^2,77");
        Assert.Equal(new[] { "2", "4", "9" }, user.static_Hashmap.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal(new[] { "2_1", "8_2", "9_1" }, user.event_Hashmap.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal("A", user.event_Hashmap["9_1"]);
        Assert.Equal("7", user.event_Hashmap["8_2"]);
        // With spin_count at 5, bigchance[2] is expected to be 2 after this schedule.
        Assert.Equal(2, user.bigchance[2]);
    }

    [Fact]
    public void GetReelArrayTakesItsCodeFromTheMiniShotTheBonusEventOrTheSchedule()
    {
        UserData user = Awake("Y");
        user.spin_count = 1;
        user.setStaticts("1,1K00^3,1C00^1,E2M00");

        // At spin 1 the code 1K00 gives a result starting 1, 1 and paying 50 * 200. The row
        // holding K (its index in staticCode minus 1) contains three cells of id 7.
        int[] result = user.getReelArray();
        Assert.Equal(new[] { 1, 1 }, result.Take(2));
        Assert.Equal(50 * 200, result[14]);
        int row = user.staticCode.IndexOf('K') - 1;
        Assert.Equal(Enumerable.Repeat(7, 3), Cells(result).Skip(row * 4).Take(4).Where(id => id == 7));

        // Spin 2 has no schedule entry: staticCode is empty, entry 1 and the payout are 0, and
        // entry 0 is one of 1, 2, 3 or 5.
        user.spin_count = 2;
        result = user.getReelArray();
        Assert.Equal(string.Empty, user.staticCode);
        Assert.Equal(new[] { 0, 0 }, new[] { result[1], result[14] });
        Assert.Contains(result[0], new[] { 1, 2, 3, 5 });

        // A set miniShotCode overrides the schedule: "3K00" gives 3, 3 and 3 * 50 * 200.
        user.miniShotCode = "3K00";
        result = user.getReelArray();
        Assert.Equal(new[] { 3, 3, 3 * 50 * 200 }, new[] { result[0], result[1], result[14] });
        user.miniShotCode = string.Empty;

        // In bar mode with eventSeqn[2] at 1, the result is 2, 2 paying 2 * 100 * 200, and the
        // cells hold only ids 7, 8, 9 and 11.
        user.spin_count = 3;
        user.gameMode = 1;
        user.eventSeqn[2] = 1;
        result = user.getReelArray();
        Assert.Equal(new[] { 2, 2, 2 * 100 * 200 }, new[] { result[0], result[1], result[14] });
        Assert.All(Cells(result), id => Assert.Contains(id, new[] { 7, 8, 9, 11 }));
    }

    [Fact]
    public void SevenModeFillsBigSevensAndBlanksWhatTheCodeLeavesOut()
    {
        UserData user = Awake("Y");
        // Seven mode with code "9" gives 10, 2 and 200 * 25 * 9, with three cells of id 11 and
        // nine of id 10. getSevenMoney pays B as 60 and C as 20 times 200 * 25.
        user.setStaticts("1,1400^1,S9");
        user.spin_count = 1;
        user.gameMode = 2;
        user.eventSeqn[9] = 1;
        int[] result = user.getReelArray();
        Assert.Equal("9", user.staticCode);
        Assert.Equal(new[] { 10, 2, 200 * 25 * 9 }, new[] { result[0], result[1], result[14] });
        Assert.Equal(3, Cells(result).Count(id => id == 11));
        Assert.Equal(9, Cells(result).Count(id => id == 10));
        Assert.Equal(200 * 25 * 60, user.getSevenMoney("B"));
        Assert.Equal(200 * 25 * 20, user.getSevenMoney("C"));
    }

    [Fact]
    public void GetWinnerSoundPicksBySevenModeCodeOrTheBestLine()
    {
        UserData user = Awake("Y");
        user.gameMode = 2;
        // In seven mode the sound is picked from the code, 8 for "A", 6 for "7" and 5 for "1". In
        // normal play the line symbols pick it, e.g. 4 for "1K03".
        Assert.Equal(8, user.getWinnerSound("A"));
        Assert.Equal(6, user.getWinnerSound("7"));
        Assert.Equal(5, user.getWinnerSound("1"));
        user.gameMode = 0;
        Assert.Equal(4, user.getWinnerSound("1K03"));
        Assert.Equal(5, user.getWinnerSound("14L0"));
        Assert.Equal(8, user.getWinnerSound("1L0S"));
        Assert.Equal(6, user.getWinnerSound("1K0N"));
        Assert.Equal(5, user.getWinnerSound("1D0M"));
        Assert.Equal(4, user.getWinnerSound("1C0J"));
        Assert.Equal(3, user.getWinnerSound("1ⅴ0I"));
        Assert.Equal(6, user.getWinnerSound("1ⅴ0Ⅴ"));
        Assert.Equal(5, user.getWinnerSound("1Ⅴ00"));
        Assert.Equal(4, user.getWinnerSound("1500"));
    }

    [Fact]
    public void EventCountersShowTheHitsStillNeededOrTheRunningEventsCount()
    {
        UserData user = Awake("Y");
        // With bigchance[2] at 1 and bigchance[8] at 4, the five counters read 2, 1, 1, 2, 2.
        user.bigchance[2] = 1;
        user.bigchance[8] = 4;
        user.upDateEventText();
        Assert.Equal(new[] { "2", "1", "1", "2", "2" }, new[] { user.Value1, user.Value2, user.Value3, user.Value4, user.Value5 }.Select(v => v.text));

        user.setStaticts("1,1C00");
        user.spin_count = 1;
        user.bigchance[2] = 2;
        // In bar mode Value3 reads 0 and Value1 reads 3.
        user.gameMode = 1;
        user.upDateEventText();
        Assert.Equal("0", user.Value3.text);
        Assert.Equal("3", user.Value1.text);
    }

    [Fact]
    public void ModeChecksCountHitsInNormalPlayAndFireOnTheMaximum()
    {
        UserData user = Awake("Y");
        user.setStaticts("1,1C00^2,1400");
        user.spin_count = 1;
        // At spin 1 the seven check finds nothing. The bar check returns -1 on its first call and
        // 2 on its second, firing on the maximum.
        Assert.Equal(-1, user.getCurrentReelSevenModeCheck());
        Assert.Equal(-1, user.getCurrentReelBarModeCheck());
        Assert.Equal(2, user.getCurrentReelBarModeCheck());
        user.gameMode = 1;
        // In bar mode the check returns 2 again without raising bigchance[2] past 2.
        Assert.Equal(2, user.getCurrentReelBarModeCheck());
        Assert.Equal(2, user.bigchance[2]);

        user.gameMode = 0;
        user.spin_count = 2;
        // At spin 2 the code 1400 gives no bar hit but a seven check and event sequence of 9. At
        // spin 3, with no entry, the event sequence is -1.
        Assert.Equal(-1, user.getCurrentReelBarModeCheck());
        Assert.Equal(9, user.getCurrentReelSevenModeCheck());
        Assert.Equal(9, user.getCurrentReelEventSeqn());
        user.spin_count = 3;
        Assert.Equal(-1, user.getCurrentReelEventSeqn());
    }

    [Fact]
    public void ReelSpeedRisesTowardSpinSpeedFarOffAndFallsTowardFifteenNearTheTarget()
    {
        Awake("Y");
        VegasSlots machine = Game.Find<VegasSlots>();
        // Reflection returns the array itself, so writing speeds[0] sets reel 0's current speed
        // for the calls below.
        float[] speeds = Game.Field<float[]>(machine, "curSpinSpeed");
        speeds[0] = 0;
        // Far from the target, with position 0 and target -100, the speed rises from 0 to between
        // 1 and 150 and holds at 149. Nearer, at -80, it falls from 100 to between 15 and 99 and
        // holds at 15.
        Assert.InRange(machine.get_reelSpeed(0, -100, 0), 1, 150);
        speeds[0] = 149;
        Assert.Equal(149, machine.get_reelSpeed(0, -100, 0));
        speeds[0] = 100;
        Assert.InRange(machine.get_reelSpeed(0, -100, -80), 15, 99);
        speeds[0] = 15;
        Assert.Equal(15, machine.get_reelSpeed(0, -100, -80));
    }
}
