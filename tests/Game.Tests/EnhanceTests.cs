// Info page upgrades, missions, enhancing a sword, second chance, level jump, sell and fail
// skills, then the rules they rest on: DEF_Balance, DEF_UPGRADE, DEF_UTILITY money and time text.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Big = ScottGarland.BigInteger;

public class EnhanceTests : IDisposable
{
    const string I = "Canvas/page_infomation", G = "Canvas/page_game", R = G + "/pop/pop_result/pop";
    const string Row0 = I + "/pop_mission/pop/Scroll View/Viewport/Content/icon_mission_sword(Clone)";

    static void Info(int seed = 1)
    {
        Play.Start(seed);
        Play.Tap("Canvas/page_intro", "OnClick");
    }

    // Each test also leaves the statics fresh for the tests after it.
    public void Dispose() => Play.ResetStatics();

    static string Gold => DEF.GOLD.ToString();
    static string Gems => DEF.JEWEL.ToString();
    static string Upg(string row, string child) => Play.Text(I + "/pop/upgrade_list/" + row + "/pop/" + child);

    // Presses Go until a press fails (the fail effect turns on); false if none failed.
    static bool GoUntilFail(int presses = 60)
    {
        for (int i = 0; i < presses; i++)
        {
            Play.Tap(G, "OnClick_Go");
            if (Play.Shown(G + "/pop/LaserExplosionRed")) return true;
        }
        return false;
    }

    [Fact]
    public void UpgradesSpendCoinsOrGemsShowTheNewPriceAlertWhenPoorAndStopAtMax()
    {
        Info();
        // 2600 coins pay the sell upgrade at level 0 (500) and the success upgrade at level 0
        // (2000), leaving 100, too little for the fail upgrade's 500.
        DEF.gGOLD = 2600;
        Play.Tap(I, "OnClick_SellPrice");
        Assert.Equal("2100", Gold);
        Assert.Equal(1, DEF.UPGRADE_LEVEL[0]);
        Assert.Equal("LV.2", Upg("sell", "level"));
        // 1,000 is 500 × (level + 1) at level 1, the rule
        // UpgradeCostsGrowByLevelAndMaxOutAsAnUnpayablePrice checks at higher levels.
        Assert.Equal("1,000", Upg("sell", "coin"));
        Assert.Equal("+5%", Upg("sell", "title"));

        Play.Tap(I, "OnClick_SuccessRate");
        Assert.Equal("100", Gold);
        Assert.Equal("4,000", Upg("success", "coin"));
        Assert.Equal("+0.2%", Upg("success", "title"));
        Assert.Equal(2500, DEF.USE_TOTAL_GOLD); // coins spent are reported as usegold

        Play.Tap(I, "OnClick_FailBonus");
        Assert.True(Play.Shown("Canvas/pop_alert"));
        Assert.Equal(0, DEF.UPGRADE_LEVEL[1]);
        Assert.Equal("100", Gold);
        Play.Tap("Canvas/pop_alert", "OnClick_Close");

        // Start level is paid in gems; coins do not count.
        DEF.gGOLD = 100000;
        Play.Tap(I, "OnClick_StartLevel");
        Assert.True(Play.Shown("Canvas/pop_alert"));
        Assert.Equal(0, DEF.UPGRADE_LEVEL[3]);

        // At level 79 the start level costs 3000 gems, leaving 200; at 80 the price becomes
        // 9999999999999999999, so 99999 gems buy nothing.
        DEF.gJEWEL = 3200;
        DEF.UPGRADE_LEVEL[3] = 79;
        Play.Tap(I, "OnClick_StartLevel");
        Assert.Equal("200", Gems);
        Assert.Equal(3000, DEF.USE_TOTAL_CASH);
        Assert.Equal("LV.81", Upg("start", "title"));
        Assert.True(Play.Shown(I + "/pop/upgrade_list/start/pop/max"));
        Assert.False(Play.Shown(I + "/pop/upgrade_list/start/pop/coin"));
        DEF.gJEWEL = 99999;
        Play.Tap(I, "OnClick_StartLevel");
        Assert.Equal(80, DEF.UPGRADE_LEVEL[3]);
        Assert.Equal("99999", Gems);

        // The sell and fail upgrades add their +5% before the emblem's +10% (start level 80).
        Play.Tap(I, "OnClick_FailBonus");
        Play.Tap(I, "OnClick_Start");
        // Start level 80 with go 0: sell 20 + 40 × 80 = 3220, +5 % = 3381, +10 % = 3719; fail 10 +
        // 20 × 80 = 1610, +5 % = 1690, +10 % = 1859, fractions dropped at each step.
        Assert.Equal(("3,719", "1,859"), (Play.Text(G + "/pop/sell_price"), Play.Text(G + "/pop/fail_price")));
    }

    [Fact]
    public void MissionsGrantGemsLevelUpAndCountTheBadge()
    {
        Info();
        // 25 stops pass the first target of 20, 19 failures fall one short, and a best sword of 2
        // opens the sword rows up to +3.
        DEF.MISSION_STOP_COUNT = 25;
        DEF.MISSION_FAIL_COUNT = 19;
        DEF.BEST_SWORD = 2;
        Play.Tap(I, "OnClick_OpenMissionPOP");
        Assert.True(Play.Shown(I + "/pop_mission"));
        Assert.Equal("4", Play.Text(I + "/pop/gold_box/count/text")); // stop + swords 1..3
        Assert.EndsWith("( 20 / 20 )", Play.Text(I + "/pop_mission/pop/mission_stop/text"));

        // Claiming pays 20 gems, raises the level to 1 and sets the count to 0, so the five stops
        // past the target are lost; the next target and reward are both 40.
        Play.Tap(I + "/pop_mission", "OnClick_GetReward_MISSION_STOP");
        Assert.Equal("20", Gems);
        Assert.Equal((1, 0), (DEF.MISSION_STOP_LEVEL, DEF.MISSION_STOP_COUNT));
        Assert.Equal("LV.2", Play.Text(I + "/pop_mission/pop/mission_stop/level"));
        Assert.EndsWith("( 0 / 40 )", Play.Text(I + "/pop_mission/pop/mission_stop/text"));
        Assert.Equal("40", Play.Text(I + "/pop_mission/pop/mission_stop/button/gold"));

        Play.Tap(I + "/pop_mission", "OnClick_GetReward_MISSION_FAIL"); // 19 of 20: nothing
        Assert.Equal((0, 19), (DEF.MISSION_FAIL_LEVEL, DEF.MISSION_FAIL_COUNT));

        Play.Tap(Row0, "OnClick_Reward");
        Assert.Equal("40", Gems);
        Assert.Equal(1, DEF.MISSION_SWORD);
        Assert.True(Play.Shown(Row0 + "/button_success"));
        // The stop reward and the first sword row are claimed, so the badge falls from 4 to 2.
        Assert.Equal("2", Play.Text(I + "/pop/gold_box/count/text"));
        Assert.Equal("40", Play.Text(I + "/pop_mission/pop/coin"));
        Play.Tap(Row0 + "[2]", "OnClick_Reward");
        Assert.Equal((1, "40"), (DEF.MISSION_SWORD, Gems)); // +3 is reached, but +2 is next in turn

        // A row above the best sword is locked.
        Play.Tap(Row0 + "[3]", "OnClick_Reward");
        Assert.Equal((1, "40"), (DEF.MISSION_SWORD, Gems));
    }

    [Fact]
    public void EnhanceThenSellPaysCoinsAndStonesKeepsTheBestAndReturnsWithTheCoinBurst()
    {
        Info();
        Play.Tap(I, "OnClick_Start");
        Assert.True(Play.Shown(G));
        Assert.False(Play.Shown(R));
        Assert.Equal("0", Play.Text(G + "/pop/text_coin"));
        for (int i = 0; i < 3; i++) Play.Tap(G, "OnClick_Go"); // seed 1: three successes
        Assert.Equal("+4", Play.Text(G + "/pop/text_name"));
        // Three successes mean go 3: 100 % − 3 × 5 % = 85 %, the GET_SUCCESS_PERCENT rule checked
        // below in units of 0.01 %.
        Assert.Equal("85.00%", Play.Text(G + "/pop/success"));
        Assert.True(Play.Shown(G + "/pop/button_equip")); // beyond the best

        Play.Tap(G, "OnClick_Stop");
        Assert.True(Play.Shown(R + "/pop_sell"));
        Assert.Equal("157", Play.Text(R + "/pop_sell/coin")); // (20+3*40+3) +10% emblem
        Assert.Equal("8", Play.Text(R + "/pop_sell/stone"));
        Assert.Equal(1, DEF.MISSION_STOP_COUNT);
        // The result tap reports the best sword, 3, as the score, pays the sale and returns to the
        // info page with the coin effect.
        string report = Play.Output(() => Play.Tap(G, "OnClick_Result"));
        Assert.Contains("ReportScore(3", report);
        Assert.Equal(("157", "8", 3), (Gold, DEF.STONE.ToString(), DEF.BEST_SWORD));
        Assert.True(Play.Shown(I));
        Assert.False(Play.Shown(G));
        Assert.Contains(Play.At(I + "/pop").transform.Cast<Transform>(), t => t.name == "effect_get_coin_box(Clone)" && t.gameObject.activeSelf);

        // A lower sword sells without touching the best; Continue pays and starts a new run.
        Play.Tap(I, "OnClick_Start");
        Play.Tap(G, "OnClick_Stop");
        Assert.True(Play.Shown(G + "/pop/button_sell"));
        // Stopping at +1, below the best of 3, offers a plain sale; Continue adds 22 coins (20 +
        // 10 %) and one stone, and stays in the game.
        Play.Tap(G, "OnClick_Continue");
        Assert.Equal(("179", "9", 3), (Gold, DEF.STONE.ToString(), DEF.BEST_SWORD));
        Assert.True(Play.Shown(G));
        Assert.Equal("179", Play.Text(G + "/pop/text_coin"));

        // Every tenth return from a game shows an interstitial.
        for (int n = 2; n <= 10; n++)
        {
            if (n > 2) Play.Tap(I, "OnClick_Start");
            Play.Tap(G, "OnClick_Stop");
            string shown = Play.Output(() => Play.Tap(G, "OnClick_Result"));
            Assert.Equal(n == 10, shown.Contains("Show(Interstitial"));
        }
    }

    [Fact]
    public void FailurePaysTheFailBonusOrAVideoGivesOneMoreChancePerRun()
    {
        Info();
        Play.Tap(I, "OnClick_Start");
        Assert.True(GoUntilFail());
        // The result popup waits for the failure effect: absent right after the failing press,
        // shown after 0.6 s.
        Assert.False(Play.Shown(R));
        Play.Tap(G, "OnClick_Go"); // ignored while the failure plays
        Play.Wait(0.6f);
        Assert.True(Play.Shown(R + "/pop_fail"));
        Assert.True(Play.Shown(R + "/button_continue"));
        Assert.Equal(1, DEF.MISSION_FAIL_COUNT);
        string level = Play.Text(G + "/pop/text_name");

        // The video continue keeps the failed level, and the next press is expected to succeed, so
        // the level text rises by one.
        Play.Tap(G, "OnClick_VideoContinue");
        Play.Wait(0.1f);
        Assert.False(Play.Shown(R));
        Assert.Equal(level, Play.Text(G + "/pop/text_name"));
        Play.Tap(G, "OnClick_Go"); // the run goes on: a sure success
        Assert.Equal("+" + (int.Parse(level.Substring(1)) + 1), Play.Text(G + "/pop/text_name"));

        Assert.True(GoUntilFail());
        Play.Wait(0.6f);
        Assert.True(Play.Shown(R + "/pop_fail"));
        // The retry is offered once a run, and selling leaves it hidden; the result then pays
        // exactly the fail bonus shown, and a failed run records no best sword.
        Assert.False(Play.Shown(R + "/button_continue")); // once a run
        string bonus = Play.Text(R + "/pop_fail/coin");
        Play.Tap(G, "OnClick_JustSell");
        Assert.True(Play.Shown(R + "/pop_fail"));
        Assert.False(Play.Shown(R + "/button_continue")); // the retry is used
        Play.Tap(G, "OnClick_Result");
        Assert.Equal(bonus, DEF.GetMoneyText(DEF.GOLD));
        Assert.Equal(0, DEF.BEST_SWORD);
        Assert.True(Play.Shown(I));
    }

    [Fact]
    public void LevelJumpStartsSevenLevelsHigherForGemsOrAVideo()
    {
        Info();
        DEF.BEST_SWORD = 9;
        // A best sword of 9 makes the jump offer +8; the gem version takes 50 of the 60 gems, and
        // with 10 left a second tap alerts and changes nothing.
        DEF.gJEWEL = 60;
        Play.Tap(I, "OnClick_Start");
        Assert.True(Play.Shown(G + "/pop/pop_bonus"));
        Assert.Equal("+8", Play.Text(G + "/pop/pop_bonus/button_bonus/level"));
        Play.Tap(G, "OnClick_With_MoreLevel_ByJewel");
        Assert.Equal(("10", "+8"), (Gems, Play.Text(G + "/pop/text_name")));
        Assert.False(Play.Shown(G + "/pop/pop_bonus"));
        Play.Tap(G, "OnClick_With_MoreLevel_ByJewel");
        Assert.True(Play.Shown("Canvas/pop_alert"));
        Assert.Equal(("10", "+8"), (Gems, Play.Text(G + "/pop/text_name")));

        Play.Tap(G, "OnClick_Stop");
        Play.Tap(G, "OnClick_Continue");
        Assert.True(Play.Shown(G + "/pop/pop_bonus"));
        // After Continue the offer is back; the video version starts at +8 without touching the
        // gems, and OnClick_With_First declines it and starts at +1.
        Play.Tap(G, "OnClick_With_MoreLevel");
        Play.Wait(0.1f);
        Assert.Equal(("10", "+8"), (Gems, Play.Text(G + "/pop/text_name")));

        Play.Tap(G, "OnClick_Stop");
        Play.Tap(G, "OnClick_Continue");
        Play.Tap(G, "OnClick_With_First");
        Assert.False(Play.Shown(G + "/pop/pop_bonus"));
        Assert.Equal("+1", Play.Text(G + "/pop/text_name"));
    }

    [Fact]
    public void SellAndFailSkillsMultiplyPricesByFiveWhileTheirTimeRuns()
    {
        Info();
        Play.Tap(I, "OnClick_Start");
        Play.Tap(G, "OnClick_UseSkill_Sell");
        Assert.True(Play.Shown(G + "/pop/pop_skill_confirm/pop/text_sell"));
        // The sell skill runs 300 s, hides its button and multiplies the sell price by five, 22 ×
        // 5 = 110; the fail skill does the same to the fail price, 11 × 5 = 55.
        Play.Tap(G, "OnClick_UseSkill_Confirm");
        Assert.False(Play.Shown(G + "/pop/pop_skill_confirm"));
        Play.Wait(0.1f);
        Assert.Equal(300, DEF.SKILL_SELL_TIME);
        Assert.Equal("110", Play.Text(G + "/pop/sell_price")); // the sword in hand: 20+10% = 22, x5
        Assert.False(Play.Shown(G + "/pop/skill_sell/button"));
        Play.Tap(G, "OnClick_UseSkill_Fail");
        Play.Tap(G, "OnClick_UseSkill_Confirm");
        Play.Wait(0.1f);
        Assert.Equal(300, DEF.SKILL_FAIL_TIME);
        Assert.Equal("55", Play.Text(G + "/pop/fail_price")); // 10+10% = 11, x5

        Play.Tap(G, "OnClick_Go");
        Assert.Equal("+2", Play.Text(G + "/pop/text_name"));
        Assert.Equal("335", Play.Text(G + "/pop/sell_price")); // (20+40+1)+10% = 67, x5
        Assert.Equal("165", Play.Text(G + "/pop/fail_price")); // 30+10% = 33, x5
        // After 2.5 s two or three seconds are gone, depending on where the ticks fall, and the
        // label shows the rest through TimeString.
        Play.Wait(2.5f);
        Assert.InRange(DEF.SKILL_SELL_TIME, 297, 299);
        Assert.Equal(DEF_UTILITY.TimeString(DEF.SKILL_SELL_TIME), Play.Text(G + "/pop/skill_sell/time"));

        // Once both timers reach 0 the label reads x2, the button returns and prices drop to one
        // times: (20 + 80 + 2) + 10 % = 112, (10 + 40) + 10 % = 55.
        DEF.SKILL_SELL_TIME = DEF.SKILL_FAIL_TIME = 1;
        Play.Wait(3f);
        Assert.Equal("x2", Play.Text(G + "/pop/skill_sell/time"));
        Assert.True(Play.Shown(G + "/pop/skill_sell/button"));
        Play.Tap(G, "OnClick_Go");
        Assert.Equal("+3", Play.Text(G + "/pop/text_name"));
        Assert.Equal("112", Play.Text(G + "/pop/sell_price")); // (20+80+2)+10%
        Assert.Equal("55", Play.Text(G + "/pop/fail_price"));
    }

    // ---- rules ----

    static void Fresh()
    {
        Play.Start();
        DEF_Balance.gTempBigInteger = 0; // the shared scratch value, set by the sell price in a game
        Array.Clear(DEF.UPGRADE_LEVEL);
        Array.Clear(DEF.UPGRADE_LEVEL_FIELD);
        Array.Clear(DEF.UPGRADE_LEVEL_COSTUME);
        Array.Clear(DEF.gRING_PLUS);
        Array.Clear(DEF.gEMBLEM_PLUS);
        DEF.gEMBLEM_FOCUS = 0;
    }

    [Theory]
    [InlineData(3, "2000", "14000", "800")]
    [InlineData(79, "40000", "6322000", "3000")]
    [InlineData(80, "40500", "6482000", "9999999999999999999")]
    [InlineData(199, "100000", "9999999999999999999", "9999999999999999999")]
    public void UpgradeCostsGrowByLevelAndMaxOutAsAnUnpayablePrice(int level, string sell, string success, string start)
    {
        Fresh();
        // All four upgrades share one level. Sell and fail cost 500 × (level + 1): 2000, 40000,
        // 40500, 100000. Success fits 2000 + 1000 × level × (level + 1), e.g. 2000 + 1000 × 79 ×
        // 80 = 6322000. A maxed upgrade prices at 9999999999999999999: start from 80, success by
        // 199.
        DEF.UPGRADE_LEVEL[0] = DEF.UPGRADE_LEVEL[1] = DEF.UPGRADE_LEVEL[2] = DEF.UPGRADE_LEVEL[3] = level;
        Assert.Equal(sell, DEF_Balance.UPGRADE_GOLD_SELL_PRICE().ToString());
        Assert.Equal(sell, DEF_Balance.UPGRADE_GOLD_FAIL_BONUS().ToString());
        Assert.Equal(success, DEF_Balance.UPGRADE_GOLD_SUCCESS_RATE().ToString());
        Assert.Equal(start, DEF_Balance.UPGRADE_RUBY_START_LEVEL().ToString());
        // Per level the abilities are 5 % sell price, 20 (0.2 % in units of 0.01 %) success chance
        // and one start level.
        Assert.Equal((level * 5, level * 20, level), (DEF_Balance.GET_ABILITY_SELL_PRICE(), DEF_Balance.GET_ABILITY_SUCCESS_RATE(), DEF_Balance.GET_START_LEVEL));
    }

    [Theory]
    [InlineData(10, 0, 5000)]
    [InlineData(19, 0, 1000)]  // the floor
    [InlineData(20, 10, 1200)] // upgrade added after the floor
    [InlineData(2, 199, 10000)] // capped
    public void SuccessChanceFallsPerLevelToAFloorPlusTheUpgrade(int go, int upgrade, int chance)
    {
        Fresh();
        DEF.UPGRADE_LEVEL[2] = upgrade;
        // Units of 0.01 %: 10000 − 500 × go, so go 10 gives 5000; go 19 would give 500 but stops
        // at the floor of 1000; the upgrade adds 20 per level after the floor (1200), and the
        // total caps at 10000 (9000 + 3980).
        Assert.Equal(chance, DEF_Balance.GET_SUCCESS_PERCENT(go));
    }

    [Theory]
    [InlineData(3, 3, 0, 0, 0, 0, "157", "77", "8")]  // (20+3*40+3) +10% (emblem 0)
    [InlineData(3, 3, 4, 3, 0, 0, "421", "206", "8")] // emblem 4 plus 3: +195%
    [InlineData(3, 3, 0, 0, 2, 1, "288", "140", "8")] // then the sword ring +15%, its plus ring +60%
    [InlineData(3, 63, 0, 0, 0, 0, "223", "77", "9223372036854775808")] // stones 2^63, past a long
    public void SellPriceFailBonusAndStonesApplyEmblemAndRingsInTurn(int level, int go, int emblem, int plus, int ring, int ringPlus, string sell, string fail, string stone)
    {
        Fresh();
        DEF.gEMBLEM_FOCUS = emblem;
        DEF.gEMBLEM_PLUS[emblem] = plus;
        DEF.gRING_PLUS[(int)DEF_Ring.RING.SWORD] = ring;
        DEF.gRING_PLUS[(int)DEF_Ring.RING.SWORD_PLUS] = ringPlus;
        // Sell is 20 + 40 × level + go = 143, then each bonus multiplies in turn, fractions
        // dropped: 157 with 10 %, 421 with 195 %, or 157 → 180 → 288 with the rings. Fail is 10 +
        // 20 × level = 70 → 77. Stones are 2^go: 8 at go 3, 2^63 at go 63.
        Assert.Equal(sell, DEF_Balance.GET_SELL_PRICE(level, go).ToString());
        Assert.Equal(fail, DEF_Balance.GET_FAIL_BONUS(level).ToString());
        Assert.Equal(stone, DEF_Balance.GET_SELL_PRICE_STONE(level, go).ToString());
    }

    [Theory]
    [InlineData(3, "80", "80", 80)]
    [InlineData(4, "100", "100", 100)]
    [InlineData(10, "300", "100", 100)]
    [InlineData(17, "1000", "100", 100)]
    public void MissionRewardsAndTargetsStepUpToTheirCaps(int level, string sword, string stop, int target)
    {
        // Stop and fail rewards and targets are 20 × (level + 1) capped at 100 (80 at level 3);
        // sword rewards keep rising, 300 at level 10 and 1000 at level 17.
        Assert.Equal(sword, DEF_Balance.SWORD_MISSON_REWARD(level).ToString());
        Assert.Equal(stop, DEF_Balance.STOP_MISSON_REWARD(level).ToString());
        Assert.Equal(stop, DEF_Balance.FAIL_MISSON_REWARD(level).ToString());
        Assert.Equal(target, DEF_Balance.STOP_MISSON_MAX_COUT(level));
        Assert.Equal(target, DEF_Balance.FAIL_MISSON_MAX_COUT(level));
    }

    [Theory]
    [InlineData(DEF_UPGRADE.FIELD.ATTACK, 999, 2000000, "LV.1000", "+9990%")]
    [InlineData(DEF_UPGRADE.FIELD.ATTACK, 1000, 2002000, "LV.MAX", "+10000%")]
    [InlineData(DEF_UPGRADE.FIELD.CRITICAL_RATE, 5, 30000, "LV.6", "12.5%")]
    [InlineData(DEF_UPGRADE.FIELD.SPEED, 29, 390, "LV.30", "+58%")]
    [InlineData(DEF_UPGRADE.FIELD.HP, 5, 300, "LV.6", null)]
    public void FieldUpgradeCostsLabelsAndCaps(DEF_UPGRADE.FIELD sort, int level, long coin, string label, string title)
    {
        Fresh();
        DEF.UPGRADE_LEVEL_FIELD[(int)sort] = level;
        // Attack costs 2000 × (level + 1) and gives 10 % per level; at 1000 it is maxed, so the
        // label reads LV.MAX, UPGRADE returns false and the level stays, while the other rows step
        // up by one.
        Assert.Equal(coin, DEF_UPGRADE.NEED_COIN(sort));
        Assert.Equal(label, DEF_UPGRADE.TEXT_LEVEL(sort));
        if (title != null) Assert.Equal(title, DEF_UPGRADE.TEXT_TITLE(sort));
        bool max = label == "LV.MAX";
        Assert.Equal(max, DEF_UPGRADE.IsMax(sort));
        Assert.Equal(!max, DEF_UPGRADE.UPGRADE(sort));
        Assert.Equal(max ? level : level + 1, DEF.UPGRADE_LEVEL_FIELD[(int)sort]);
    }

    [Theory]
    [InlineData(DEF_UPGRADE.COSTUME.START, 9, 2000, "LV.10")]
    [InlineData(DEF_UPGRADE.COSTUME.START, 20, 9999999, "LV.MAX")]
    [InlineData(DEF_UPGRADE.COSTUME.JUMP_RATE, 3, 400, "LV.4")]
    [InlineData(DEF_UPGRADE.COSTUME.GET_RATE, 49, 500, "LV.50")]
    [InlineData(DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE, 4, 1000, "LV.5")]
    public void CostumeUpgradeGemCostsAndCaps(DEF_UPGRADE.COSTUME sort, int level, int gems, string label)
    {
        Fresh();
        DEF.UPGRADE_LEVEL_COSTUME[(int)sort] = level;
        // Costume upgrades cost gems; START is maxed at 20 with a price of 9999999, the only row
        // where UPGRADE refuses.
        Assert.Equal(gems, DEF_UPGRADE.NEED_JEWEL(sort));
        Assert.Equal(label, DEF_UPGRADE.TEXT_LEVEL(sort));
        Assert.Equal(label != "LV.MAX", DEF_UPGRADE.UPGRADE(sort));
    }

    [Theory]
    [InlineData(0, "x2")]
    [InlineData(59, "00:00:59")]
    [InlineData(3661, "01:01:01")]
    [InlineData(90061, "DAY1 01:01:01")]
    public void TimeStringShowsDaysHoursMinutesSecondsOrX2WhenNoTimeIsLeft(long seconds, string text)
    {
        // Zero time left reads x2, the label the skill timers show when idle; 90061 = 86400 +
        // 3661, one day and 01:01:01.
        Assert.Equal(text, DEF_UTILITY.TimeString(seconds));
    }

    [Theory]
    [InlineData("999", "999", "999")]
    [InlineData("1000", "1,000", "1.00A")]
    [InlineData("123456", "123,456", "123A")]
    [InlineData("1234567", "1,234,567", "1.23B")]
    [InlineData("99999999999999999999", "99,999,999,999,999,999,999", "99.9F")]
    public void MoneyTextPutsCommasAndShortTextUsesLetterUnits(string value, string money, string shortText)
    {
        // Both overloads must agree. Short text keeps three significant digits, dropping the rest,
        // with one letter per power of 1000 from A = 10^3: 1234567 is 1.23B, and
        // 99,999,999,999,999,999,999 is 99.99 × 10^18, shown 99.9F.
        Assert.Equal(money, DEF_UTILITY.GetMoneyText(new Big(value)));
        Assert.Equal(money, DEF_UTILITY.GetMoneyText(value));
        Assert.Equal(shortText, DEF_UTILITY.ShortString(value));
    }

    [Theory]
    [InlineData(1, 3, 0.333333f)]
    [InlineData(20, 10, 1f)]
    public void GageIsTheShareOfTheMaxClampedAtFull(long left, long max, float share)
    {
        // The share is left / max: 1 / 3 = 0.333333 to five places, and 20 / 10 clamps to 1.
        Assert.Equal(share, DEF_UTILITY.Gage(left, max), 5);
    }
}
