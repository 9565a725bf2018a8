// Emblems, rings and the shop, and the DEF_Emblem / DEF_Ring rules they rest on.
using System;
using System.Linq;
using ScottGarland;
using UnityEngine;
using Xunit;

public class CollectionShopTests : IDisposable
{
    const string Field = "Canvas/page_field/";
    const string Emblem = Field + "pop_emblem";
    const string Ring = Field + "pop_ring";
    const string Shop = "Canvas/page_shop";

    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so every test,
    /// including the rule tests that only set DEF values, starts from reset statics.
    /// </summary>
    public void Dispose() => Play.ResetStatics();

    static void Start(int seed = 1)
    {
        Play.Start(seed);
    }

    // The game on the hunting page (where the emblem and ring buttons are).
    static void ToField(int seed = 1)
    {
        Start(seed);
        Play.Tap("Canvas/page_intro", "OnClick");
        Play.Tap("Canvas", "MovePageField");
    }

    // The path of the i-th row copied from a scroll list's template row.
    static string Row(string list, string row, int i) => $"{list}/Scroll View/Viewport/Content/{row}(Clone)[{i}]";

    // The draw popup's result grid: the counts on the icons it shows.
    static int Drawn(string pop) => Play.At(pop + "/pop/get_list").transform.Cast<Transform>()
        .Where(t => t.gameObject.activeSelf).Sum(t => int.Parse(t.Find("back").Find("count").GetComponent<UnityEngine.UI.Text>().text));

    // The alert's text while it shows (it is made on first use).
    static string Alert()
    {
        // Until the alert has been made the lookup throws ArgumentException, which is read here as
        // no alert showing.
        try { return Play.Shown("Canvas/pop_alert") ? Play.Text("Canvas/pop_alert/pop/text") : null; }
        catch (ArgumentException) { return null; }
    }

    // The device language's text of an alert.
    static string Says(string alert) => DEF_Language.GetRealtime(Enum.Parse<DEF_Language.REALTIME>(alert));

    [Fact]
    public void EmblemsDrawnUpgradedEnhancedAndEquipped()
    {
        ToField();
        // 22000 stones pay one stone draw of 20000 and leave 2000, too few for the second draw
        // that the Again tap then tries.
        DEF.gStone = new BigInteger(20000 + 2000);
        // 22000 gems pay exactly one ten-draw (2000) and one hundred-draw (20000), the prices
        // DrawShortOfGemsAlertsAndDrawsNothing checks one gem below.
        DEF.gJEWEL = new BigInteger(22000);
        Play.Tap(Emblem, "Open");
        Assert.True(Play.Shown(Emblem));

        Play.Tap(Emblem, "OnClick_GatchaStone");
        Assert.Equal("2000", DEF.STONE.ToString());
        Assert.Equal(10, DEF.gEMBLEM_COUNT.Sum());
        Assert.Equal(0, DEF.gEMBLEM_COUNT[8] + DEF.gEMBLEM_COUNT[9]);
        Play.Tap(Emblem + "/pop_emble_get", "OnClick_Again");
        Assert.Equal(Says("ALERT_LESS_STONE"), Alert());

        Play.Tap(Emblem, "OnClick_GatchaRuby10");
        Assert.Equal(10, Drawn(Emblem + "/pop_emble_get"));
        Play.Tap(Emblem, "OnClick_GatchaRuby100");
        Assert.Equal("0", DEF.JEWEL.ToString());
        // 130 = 10 from stones + 10 + 110, so the hundred-draw is expected to yield 110 emblems.
        Assert.Equal(130, DEF.gEMBLEM_COUNT.Sum());
        Assert.Equal("0", Play.Text(Emblem + "/jewel"));

        // Merge tier 0's sets of five into tier 1, unlock tier 1, enhance tier 0.
        DEF.gEMBLEM_COUNT[0] = 12;
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 0), "OnClick_Open_Update");
        int before1 = DEF.gEMBLEM_COUNT[1];
        // Twelve copies make two sets of five: ten leave tier 0, 2 remain, and tier 1 gains 2; the
        // confirm popup names the new tier LV.2.
        Play.Tap(Emblem + "/pop_emble_upgrade", "OnClick_Upgrade");
        Assert.Contains("name: LV.2", Play.Show(Emblem + "/pop_emble_upgrade/pop_change_confirm"));
        Assert.Equal(2, DEF.gEMBLEM_COUNT[0]);
        Assert.Equal(before1 + 2, DEF.gEMBLEM_COUNT[1]);
        // Tier 0 at plus 0 costs 2000 stones at a 100 % chance (EmblemEnhanceCostAndChance), so
        // the 2000 stones left are spent and the plus becomes 1 whatever the seed.
        Play.Tap(Emblem + "/pop_emble_upgrade", "OnClick_Enchance");
        Assert.Equal("0", DEF.STONE.ToString());
        Assert.Equal(1, DEF.gEMBLEM_PLUS[0]); // plus 0 succeeds always
        // The plus label is read only after 1.5 s, once the enhance effect has run.
        Play.Wait(1.5f);
        Assert.Equal("+1", Play.Text(Emblem + "/pop_emble_upgrade/pop_upgrade/back/plus"));
        Play.Tap(Emblem + "/pop_emble_upgrade", "OnClick_Close");

        Play.Tap(Row(Emblem, "scroll_icon_emblem", 1), "OnClick_Open_Update");
        // Ending at plus 0 needs tier 1 to hold at least five copies after the draws and the
        // merge; four are refused in EmblemUnlockAndEnhanceRefusals.
        Play.Tap(Emblem + "/pop_emble_upgrade", "OnClick_Open");
        Assert.Equal(0, DEF.gEMBLEM_PLUS[1]);
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 1), "OnClick_Equip");
        Assert.Equal(1, DEF.gEMBLEM_FOCUS);
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 0), "OnClick_Equip");
        Assert.Equal(1, DEF.gEMBLEM_FOCUS);
        Play.Tap(Emblem, "OnClick_Close");
        Assert.False(Play.Shown(Emblem));
    }

    [Fact]
    public void RingsDrawnAndUpgradedFreeDrawWaitsForTimer()
    {
        ToField();
        DEF.gJEWEL = new BigInteger(6000);
        Play.Tap(Ring, "Open");
        // The short wait lets the popup refresh its free-draw label, which reads VIDEO while no
        // timer runs.
        Play.Wait(0.1f);
        Assert.Equal("VIDEO", Play.Text(Ring + "/button_free_x1/time"));
        // The video draw gives two to five rings and starts a 600 s timer on the free button.
        Play.Tap(Ring, "OnClick_Gatcha_Video");
        Play.Wait(0.1f);
        int free = DEF.gRING_COUNT.Sum();
        Assert.InRange(free, 2, 5);
        Assert.Equal(600, DEF.gRING_FREE_TIME);
        Assert.True(Play.Shown(Ring + "/pop_ring_get/button_ok"));
        // After 1.05 s the timer has lost one second: 599 s reads 00:09:59 through
        // DEF_UTILITY.TimeString.
        Play.Wait(1.05f);
        Assert.Equal("00:09:59", Play.Text(Ring + "/button_free_x1/time"));
        Play.Tap(Ring, "OnClick_Gatcha_Video");
        Play.Wait(0.1f);
        Assert.Equal(free, DEF.gRING_COUNT.Sum());
        // With the timer at 1, just over a second brings it to 0 and frees the button again.
        DEF.gRING_FREE_TIME = 1;
        Play.Wait(1.05f);
        Assert.Equal("VIDEO", Play.Text(Ring + "/button_free_x1/time"));

        // 6000 gems = 500 for this ten-draw + 500 for Again, which repeats it + 5000 for the
        // hundred-draw, leaving none; rings then total free + 10 + 10 + 110.
        Play.Tap(Ring, "OnClick_Gatcha_Jewel_x10");
        Assert.Equal(10, Drawn(Ring + "/pop_ring_get"));
        Play.Tap(Ring + "/pop_ring_get", "OnClick_Again");
        Play.Tap(Ring, "OnClick_Gatcha_Jewel_x100");
        Assert.Equal("0", DEF.JEWEL.ToString());
        Assert.Equal(free + 130, DEF.gRING_COUNT.Sum());
        Play.Tap(Ring, "OnClick_Gatcha_Jewel_x10");
        Assert.Equal(Says("ALERT_LESS_CASH"), Alert());

        // Six copies and 5000 coins pay one upgrade at plus 0 (five copies, 5000 coins, as
        // RingUpgradeCost checks), leaving one copy and no coins.
        DEF.gRING_COUNT[3] = 6;
        DEF.gGOLD = new BigInteger(5000);
        Play.Tap(Ring, "Open");
        Play.Tap(Row(Ring, "scroll_icon_ring", 3), "OnClick_Upgrade");
        Assert.Equal(1, DEF.gRING_PLUS[3]);
        Assert.Equal(1, DEF.gRING_COUNT[3]);
        Assert.Equal("0", DEF.GOLD.ToString());
        Assert.Equal("+1", Play.Text(Row(Ring, "scroll_icon_ring", 3) + "/level"));
    }

    [Fact]
    public void ShopVideoCoinsTenADayAndGemsBuyCoins()
    {
        Start();
        Play.Tap("Canvas/page_intro", "OnClick");
        // Eight videos are already counted: the ninth pays 1000 coins here and the tenth five
        // times that.
        DEF.VIDEO_FREEGOLD_COUNT = 8;
        DEF.gJEWEL = new BigInteger(1000);
        Play.Tap(Shop, "Open");
        const string Free = Shop + "/pop/Scroll View/Viewport/grid/gold_free/";
        Assert.Equal("8 / 10", Play.Text(Free + "count"));
        Play.Tap(Shop, "OnClick_Buy_FreeCoin");
        Play.Wait(0.1f);
        Assert.Equal("1000", DEF.GOLD.ToString());
        Assert.Equal("5,000", Play.Text(Free + "coin")); // the tenth pays five times
        Play.Tap(Shop, "OnClick_Buy_FreeCoin");
        Play.Wait(0.1f);
        Assert.Equal("6000", DEF.GOLD.ToString());
        // After the tenth video the counter turns into a twelve-hour wait, and further taps pay
        // nothing.
        Assert.Equal("12:00:00", Play.Text(Free + "count"));
        // No tap reaches a reward or a purchase's result: a button calls public instance methods only.
        Assert.Throws<MissingMethodException>(() => Play.Tap("MyUnityADS", "GetReward"));
        Assert.Throws<MissingMethodException>(() => Play.Tap(Shop, "PurchaseResult", "ruby_big"));
        Play.Tap(Shop, "OnClick_Buy_FreeCoin");
        Play.Wait(0.1f);
        Assert.Equal("6000", DEF.GOLD.ToString());
        // Cutting the wait to one second and letting it run out starts a new count at zero.
        DEF.VIDEO_FREEGOLD_TIME = 1;
        Play.Wait(1.3f);
        Assert.Equal("0 / 10", Play.Text(Free + "count"));

        // The gem-for-coin trade asks for confirmation; 1000 gems buy 5000 coins at this monster,
        // so 6000 becomes 11000 and a second try alerts.
        Play.Tap(Shop, "OnClick_Buy_Coin");
        Assert.True(Play.Shown(Shop + "/pop_buy_confirm"));
        Play.Tap(Shop, "OnClick_Buy_Coin_Confirm");
        Assert.Equal("0", DEF.JEWEL.ToString());
        Assert.Equal("11000", DEF.GOLD.ToString());
        Play.Tap(Shop, "OnClick_Buy_Coin");
        Assert.Equal(Says("ALERT_LESS_CASH"), Alert());
        Play.Tap(Shop, "OnClick_Close");
        Assert.False(Play.Shown(Shop));
    }

    [Theory]
    [InlineData("OnClick_Buy_RubySmall", 6000, true)]
    [InlineData("OnClick_Buy_RubyBig", 22000, true)]
    [InlineData("OnClick_Buy_Event", 12000, false)]
    [InlineData("OnClick_Buy_Event_Jump", 12000, false)]
    public void PurchaseUnpaidGrantsNothingPaidGrantsGems(string buy, int gems, bool offerStays)
    {
        Start();
        Play.Tap(Shop, "Open");
        // With no price set the store purchase goes unpaid: no gems arrive and gStartIAP ends
        // false.
        Play.Tap(Shop, buy);
        Play.Wait(0.1f);
        Assert.False(page_shop.gStartIAP);
        Assert.Equal("0", DEF.JEWEL.ToString());

        // Setting NextPurchasePrice lets the next purchase go through at that price, which is
        // printed with USD as its currency.
        UnityEngine.Purchasing.Store.NextPurchasePrice = 1.23m;
        Assert.Contains(", USD, 1.23)", Play.Output(() => { Play.Tap(Shop, buy); Play.Wait(0.1f); })); // the product's price to Tapjoy
        Assert.False(page_shop.gStartIAP);
        Assert.Equal(gems.ToString(), DEF.JEWEL.ToString());
        Assert.Equal(Says("ALERT_FINISH_PURCHASE"), Alert());
        const string Grid = Shop + "/pop/Scroll View/Viewport/grid/";
        // The two event offers leave the grid once bought, while the gem packs stay; the Jump
        // offer has its own grid item.
        Assert.Equal(offerStays, Play.Shown(Grid + (buy.EndsWith("Jump") ? "ruby_event_jump" : "ruby_event")));
    }

    // ---- the rules they rest on ----

    [Theory]
    [InlineData(Emblem, "OnClick_GatchaRuby10", 1999)]
    [InlineData(Emblem, "OnClick_GatchaRuby100", 19999)]
    [InlineData(Ring, "OnClick_Gatcha_Jewel_x10", 499)]
    [InlineData(Ring, "OnClick_Gatcha_Jewel_x100", 4999)]
    public void DrawShortOfGemsAlertsAndDrawsNothing(string pop, string draw, int gems)
    {
        ToField();
        // Each row is one gem short of the draw's price (2000 and 20000 for emblems, 500 and 5000
        // for rings): the alert shows, no gems are taken and neither collection grows.
        DEF.gJEWEL = new BigInteger(gems);
        Play.Tap(pop, "Open");
        Play.Tap(pop, draw);
        Assert.Equal(Says("ALERT_LESS_CASH"), Alert());
        Assert.Equal(gems.ToString(), DEF.JEWEL.ToString());
        Assert.Equal(0, DEF.gEMBLEM_COUNT.Sum() + DEF.gRING_COUNT.Sum());
    }

    [Theory]
    [InlineData(Emblem)]
    [InlineData(Ring)]
    public void EmblemsAndRingsWaitForTheBossFight(string pop)
    {
        ToField();
        // Once the boss fight starts from the field page, both popups refuse to open and show the
        // wait alert.
        Play.Tap("Canvas/page_field", "OnClick_WaffBoss");
        Play.Tap(pop, "Open");
        Assert.False(Play.Shown(pop));
        Assert.Equal(Says("ALERT_WAIT_OPEN"), Alert());
    }

    // Tier chances 40/30/20/5/3/1/0.9/0.1 %, stone draws from tier 0, gem draws one tier up;
    // rings 0-5 about 16.5 % each, 6-11 about 0.165 % each.
    [Fact]
    public void DrawRates()
    {
        ToField();
        DEF.gStone = new BigInteger(20000);
        // 25000 gems are expected to be spent exactly: 20000 by the gem emblem draw and 5000 by
        // the ring draw.
        DEF.gJEWEL = new BigInteger(25000);
        var emblems = Play.At(Emblem + "/pop_emble_get").GetComponent<pop_emble_get>();
        // 20000 draws make 200 draws per percent, so a count divided by 200 is that tier's share
        // in percent; the bounds allow 20 % either way plus 0.05 points for the rarest tiers.
        emblems.Open(20000, false);
        double[] want = { 40, 30, 20, 5, 3, 1, 0.9, 0.1, 0, 0 };
        for (int i = 0; i < 10; i++) Assert.InRange(DEF.gEMBLEM_COUNT[i] / 200.0, want[i] * 0.8, want[i] * 1.2 + 0.05);
        // Stone draws gave tier 8 nothing, so its count now comes from the 20000 gem draws alone
        // and should be near 0.1 %; tier 9 stays empty.
        emblems.Open(20000, true);
        Assert.Equal(0, DEF.gEMBLEM_COUNT[9]);
        Assert.InRange(DEF.gEMBLEM_COUNT[8] / 200.0, 0.05, 0.2);

        // 60600 draws put about 9999 (16.5 %) in each of rings 0 to 5 and about 100 (0.165 %) in
        // each of rings 6 to 11, the centres of the bounds below.
        Play.At(Ring + "/pop_ring_get").GetComponent<pop_ring_get>().Open(60600, true);
        Assert.Equal("0", DEF.JEWEL.ToString()); // any count but 10 costs 5000
        for (int i = 0; i < 12; i++) Assert.InRange(DEF.gRING_COUNT[i], i < 6 ? 9000 : 60, i < 6 ? 11000 : 140);
    }

    [Theory]
    [InlineData(0, 0, 2000, 100)]
    [InlineData(9, 12, 20000, 10)]
    public void EmblemEnhanceCostAndChance(int index, int plus, int stone, int percent)
    {
        // No game starts here; the plus is set and DEF_Emblem read directly. Tier 0 also costs
        // 2000 stones at plus 9 (EmblemUnlockAndEnhanceRefusals), where its chance is down to 10
        // %.
        DEF.gEMBLEM_PLUS[index] = plus;
        Assert.Equal(stone, DEF_Emblem.ENHANCE_NEEDSTONE(index));
        Assert.Equal(percent, DEF_Emblem.ENHANCE_PERCENT(index));
    }

    [Theory]
    [InlineData(0, -1, 10, 0, 2, "FFFFFF")]
    [InlineData(4, 3, 195, 0, 2, "FFFFFF")]
    [InlineData(5, 2, 360, 120, 3, "FBFF00")]
    [InlineData(6, 0, 500, 200, 3, "39FF00")]
    [InlineData(9, 10, 3000, 1000, 3, "FF0000")]
    public void EmblemBonusesTextAndColour(int index, int plus, int sword, int monster, int lines, string colour)
    {
        // A plus of -1 marks a locked tier, which still yields a sword bonus of 10; in these rows
        // the text has a third line exactly where the monster bonus is above 0.
        DEF.gEMBLEM_PLUS[index] = plus;
        Assert.Equal(sword, DEF_Emblem.ABILITY_EMBLE_SWORD_GOLD(index));
        Assert.Equal(monster, DEF_Emblem.ABILITY_EMBLE_MONSTER_GOLD(index));
        Assert.Equal(lines, DEF_Emblem.TEXT_INFO(index).Split('\n').Length);
        Assert.Equal(colour, DEF_Emblem.LEVEL_COLOR_STRING(index));
    }

    // Unlock needs five copies; enhance needs the stones, spends them on a failed roll too.
    [Fact]
    public void EmblemUnlockAndEnhanceRefusals()
    {
        ToField(seed: 3);
        const string Up = Emblem + "/pop_emble_upgrade";
        // Four copies are one short of unlocking, so the tier stays at -1, cannot be equipped, and
        // the focus stays on tier 0.
        DEF.gEMBLEM_COUNT[2] = 4;
        Play.Tap(Emblem, "Open");
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 2), "OnClick_Open_Update");
        Play.Tap(Up, "OnClick_Open");
        Assert.Equal(-1, DEF.gEMBLEM_PLUS[2]);
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 2), "OnClick_Equip");
        Assert.Equal(0, DEF.gEMBLEM_FOCUS);

        DEF.gEMBLEM_PLUS[0] = 9;
        DEF.gStone = new BigInteger(1999);
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 0), "OnClick_Open_Update");
        Assert.Equal("SUCCESS : 10%", Play.Text(Up + "/pop_upgrade/button_awaken/percent"));
        Play.Tap(Up, "OnClick_Enchance");
        Assert.Equal(Says("ALERT_LESS_STONE"), Alert());
        Assert.Equal("1999", DEF.STONE.ToString());
        DEF.gStone = new BigInteger(2000);
        // With seed 3 the 10 % roll fails and the plus stays 9, yet the 2000 stones are taken and
        // added to USE_TOTAL_GOLD.
        long used = DEF.USE_TOTAL_GOLD;
        Play.Tap(Up, "OnClick_Enchance");
        Assert.Equal("0", DEF.STONE.ToString());
        Assert.Equal(used + 2000, DEF.USE_TOTAL_GOLD);
        Assert.Equal(9, DEF.gEMBLEM_PLUS[0]);

        // The top tier has no next tier to merge into: nothing is taken.
        DEF.gEMBLEM_COUNT[9] = 5;
        DEF.gEMBLEM_PLUS[9] = 0;
        Play.Tap(Row(Emblem, "scroll_icon_emblem", 9), "OnClick_Open_Update");
        Play.Tap(Up, "OnClick_Upgrade");
        Assert.Equal(5, DEF.gEMBLEM_COUNT[9]);
    }

    [Theory]
    [InlineData(0, 5000, 5)]
    public void RingUpgradeCost(int plus, int gold, int count)
    {
        Assert.Equal(gold, DEF_Ring.UPGRADE_NEED_GOLD(plus));
        Assert.Equal(count, DEF_Ring.UPGRADE_NEED_COUNT(plus));
    }

    // Rings short of copies do nothing; short of coins alert.
    [Theory]
    [InlineData(10, 9999, "ALERT_LESS_COIN")]
    [InlineData(6, 10000, null)]
    public void RingUpgradeRefusals(int count, int gold, string alert)
    {
        ToField();
        // Ring 5 at plus 1: ten copies with 9999 coins gives the coin alert, while six copies with
        // 10000 coins does nothing silently, so this step needs more than 9999 coins and more than
        // six copies.
        DEF.gRING_PLUS[5] = 1;
        DEF.gRING_COUNT[5] = count;
        DEF.gGOLD = new BigInteger(gold);
        Play.Tap(Ring, "Open");
        Play.Tap(Row(Ring, "scroll_icon_ring", 5), "OnClick_Upgrade");
        Assert.Equal(1, DEF.gRING_PLUS[5]);
        Assert.Equal(gold.ToString(), DEF.GOLD.ToString());
        Assert.Equal(alert == null ? null : Says(alert), Alert());
    }

    [Theory]
    [InlineData(DEF_Ring.RING.ATTACK, 0, false, 0)]
    [InlineData(DEF_Ring.RING.ATTACK, 0, true, 50)]
    [InlineData(DEF_Ring.RING.ATTACK, 3, false, 125)]
    [InlineData(DEF_Ring.RING.GOLD, 2, false, 150)]
    [InlineData(DEF_Ring.RING.SWORD, 4, false, 40)]
    [InlineData(DEF_Ring.RING.ATTACK_PLUS, 3, false, 750)]
    [InlineData(DEF_Ring.RING.HP_PLUS, 2, false, 900)]
    [InlineData(DEF_Ring.RING.SUPER_PLUS, 2, false, 900)]
    [InlineData(DEF_Ring.RING.SWORD_PLUS, 1, true, 60)]
    public void RingBonus(DEF_Ring.RING ring, int plus, bool text, int bonus)
    {
        // With text set, ATTACK at plus 0 gives 50 instead of 0, so the text value can differ from
        // the plain bonus.
        DEF.gRING_PLUS[(int)ring] = plus;
        Assert.Equal(bonus, DEF_Ring.ABILITY_RING(ring, text));
        // No game starts here, so the language is set up before TEXT_INFO builds its text, which
        // must hold the text value after a non-digit and before a percent sign.
        DEF_Language.Init();
        Assert.Matches($"\\D{DEF_Ring.ABILITY_RING(ring, true)}%", DEF_Ring.TEXT_INFO(ring));
    }

    // One second is ten 0.1 s tics of frame time; the timer stops at 0.
    [Theory]
    [InlineData(600, 0.96f, 600)]
    [InlineData(600, 1.04f, 599)]
    [InlineData(1, 3f, 0)]
    public void FreeRingTimer(int start, float seconds, int left)
    {
        // Both tic counters are cleared so no part of a second left from earlier frames shifts
        // when the first second is taken.
        DEF_Ring.gFrame = 0;
        DEF_Ring.gTic = 0;
        DEF.gRING_FREE_TIME = start;
        // Each pass is one frame of Time.deltaTime, and the 0.01 margin keeps float drift from
        // adding a frame: 0.96 s falls short of ten tics, 1.04 s passes them and takes one second,
        // and 3 s from 1 stops at 0.
        for (float t = 0; t < seconds - 0.01f; t += Time.deltaTime) DEF_Ring.CHECK_FREE();
        Assert.Equal(left, DEF.gRING_FREE_TIME);
    }

    // Video coins: 1000 x the monster's gold (at least 1000), five times for the tenth video;
    // the gem trade 5000 x the monster's gold (at least 5000).
    [Theory]
    [InlineData(-1, 0, "1,000", "5,000")]
    [InlineData(2, 9, "25,000", "25,000")]
    public void ShopCoinAmounts(int monster, int videos, string video, string trade)
    {
        Start();
        // Monster -1 gives the floors, 1000 and 5000; at monster 2 the tenth video pays 1000 × 5 ×
        // its gold and the trade 5000 × its gold, both 25,000 when that gold is 5.
        DEF.MONSTER = monster;
        DEF.VIDEO_FREEGOLD_COUNT = videos;
        Play.Tap(Shop, "Open");
        const string Grid = Shop + "/pop/Scroll View/Viewport/grid/";
        Assert.Equal(video, Play.Text(Grid + "gold_free/coin"));
        Assert.Equal(trade, Play.Text(Grid + "gold/coin"));
    }
}
