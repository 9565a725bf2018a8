// Hunting, boss fight, field upgrades, field skills, equipment and the gold save box, driven
// from the Player's scene loader and the handlers the buttons call; then the DEF_HERO, DEF_MONSTER,
// DEF_WEAPON and DEF_UPGRADE rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using W = DEF_WEAPON.WEAPON;

/// <summary>
/// The facts share the static DEF fields, so each starts from Play.Start or sets the fields it
/// reads before asserting; Play.cs turns off parallel test runs, so no two facts touch those
/// statics at once.
/// </summary>
public class FieldTests
{
    const string F = "Canvas/page_field";
    const string Confirm = F + "/pop_confirm_upgrade_field";
    const string Box = F + "/pop_save_box";
    const string Weapon = F + "/pop_weapon";
    const string Grid = Weapon + "/Scroll View/Viewport/Content/";
    const string Result = F + "/pop_battle_result";
    const string Rate = F + "/pop_rate";

    // A fresh launch, the intro, the field page (RootInit.MovePageField) and its first-visit info
    // closed, so the first monster is up.
    static void ToField()
    {
        // Play.Start with its defaults uses seed 1 and an empty save, so gold, gems and upgrade
        // levels begin at zero, and later asserts such as JEWEL == 0 rely on that.
        Play.Start();
        Play.Tap("Canvas/page_intro", "OnClick");
        Play.Tap("Canvas", "MovePageField");
        // The save info popup opens on the first visit to the field and has to be closed before
        // the first monster is checked.
        Assert.True(Play.Shown(F + "/pop_save_info"));
        Play.Tap(F + "/pop_save_info", "OnClick_Close");
        Assert.Equal(0, DEF.MONSTER);
    }

    // Whether the tap opened the alert popup.
    static bool Alerts(string path, string method)
    {
        // Any alert left open is closed first, so Shown reports only an alert raised by this tap;
        // without this, one earlier alert would make every later call return true.
        pop_alert.GetInstance().OnClick_Close();
        Play.Tap(path, method);
        return Play.Shown("Canvas/pop_alert");
    }

    /// <summary>
    /// Kept as a method group so the hunting fact can Sum item counts over several weapon kinds.
    /// </summary>
    static int Items(W w) => DEF_WEAPON.GET_ITEM_COUNT(w);

    static void Give(W w, params int[] levels)
    {
        // Each level adds one item to that weapon's bag; ACCQUIRE_ITEM returns false on a full
        // bag, as the last fact shows, and Give ignores that result.
        foreach (int level in levels) DEF_WEAPON.ACCQUIRE_ITEM(w, level);
    }

    // ---- hunting ----

    [Fact]
    public void Hunting_TimedAttacksPileGoldInTheBoxAndDropGemsAndItems_EvenFromTheInfoPage()
    {
        ToField();
        // UPGRADE_LEVEL_FIELD index 3 is the Speed upgrade, as the loop in
        // FieldUpgrades_SpendCoinsOrGemsAndLevelUp maps names[i] to index i; the theory below
        // treats level 30 as its maximum.
        DEF.UPGRADE_LEVEL_FIELD[3] = 30;
        DEF.BEST_WING = 29; // an attack every 0.05 s: the animation loops
        Play.Wait(30);
        // At 20 attacks a second and 1 gold per attack (DEF_MONSTER.GOLD(0) in the rules theory),
        // 30 s gives 600, and the range allows a few attacks lost at the start.
        Assert.InRange(DEF.SAVE_GOLD, 570, 600);
        // Hunting gold goes only into the save box; GOLD stays at zero until the box is emptied.
        Assert.True(DEF.GOLD == 0);
        Assert.True(DEF.JEWEL > 0);
        Assert.True(new[] { W.HELMET, W.ARMOR, W.SHIELD, W.WING }.Sum(Items) > 0);
        Assert.Equal(new long[] { Items(W.HELMET), Items(W.ARMOR), Items(W.SHIELD), Items(W.WING) }, // the save info counts each drop
            new[] { pop_save_info.SAVE_HELMET, pop_save_info.SAVE_ARMOR, pop_save_info.SAVE_SHEILD, pop_save_info.SAVE_WING });
        Assert.NotEqual("0", Play.Text(F + "/icon_gold_save_box/coin")); // coins fly into the box

        Play.Tap(F, "OnClick_GoSword");
        Assert.True(Play.Shown("Canvas/page_infomation"));
        Assert.False(Play.Shown(F));
        long saved = DEF.SAVE_GOLD;
        Play.Wait(1);
        // Hunting goes on while the field page is hidden: one more second adds exactly 20 × 1
        // gold.
        Assert.Equal(saved + 20, DEF.SAVE_GOLD);
    }

    [Fact]
    public void Hunting_AFullSaveBoxTakesNoMoreGold()
    {
        ToField();
        // GOLD_BOX_MAX is 1000 at LEVEL_SAVE_GOLD 0, per HeroRules_SaveBoxGrowsAThousandALevel, so
        // three seconds of hunting leave the box at 1000.
        DEF.SAVE_GOLD = DEF_HERO.GOLD_BOX_MAX;
        Play.Wait(3);
        Assert.Equal(1000, DEF.SAVE_GOLD);
    }

    // ---- boss fight ----

    [Fact]
    public void BossFight_HpFallsOverTime_AWinPaysGemsAndMovesToTheNextMonster()
    {
        ToField();
        Play.Tap(F, "OnClick_WaffBoss");
        Assert.False(Play.Shown(F + "/icon_gold_save_box"));
        // Both HP texts are read before the wait, so the next asserts show that each side lost HP.
        string boss = Play.Text(F + "/level/boss/hp"), hero = Play.Text(F + "/level/hero/hp");
        Play.Wait(3);
        Assert.NotEqual(boss, Play.Text(F + "/level/boss/hp"));
        Assert.NotEqual(hero, Play.Text(F + "/level/hero/hp"));

        // Monster 0 has 1000 HP in the rules theory, so raising the sword makes the next blow end
        // the fight.
        DEF.BEST_SWORD = 20; // one blow now fells the boss
        Play.Wait(1.2f);
        Assert.True(Play.Shown(Result + "/clear"));
        Assert.Equal(1, DEF.MONSTER);
        // 10 gems is DEF_MONSTER.REWARD_RUBY(0), added to the empty starting balance.
        Assert.True(DEF.JEWEL == 10);
        Assert.False(Play.Shown(F + "/level/boss"));
        Play.Wait(5.5f); // the countdown presses Clear by itself
        Assert.True(Play.Shown(Result + "/info_next"));
        // The level label shows MONSTER + 1: index 1 is shown as LV.2.
        Assert.Equal("LV.2", Play.Text(Result + "/info_next/level"));
        Play.Tap(Result, "OnClick_InfoOK");
        Assert.False(Play.Shown(Result));
        Assert.True(Play.Shown(F + "/level/boss")); // the next monster's fight
        Assert.Equal("LV.2", Play.Text(F + "/level/reward_info/level"));

        // Leaving the fight brings back the save box icon and keeps the monster index gained by
        // the win.
        Play.Tap(F, "OnClick_OutBoss");
        Assert.False(Play.Shown(F + "/level/boss"));
        Assert.True(Play.Shown(F + "/icon_gold_save_box"));
        Assert.Equal(1, DEF.MONSTER);
    }

    // A drain flies from the monster (x 174, 184 while it shakes) left to the hero's HP (x -170).
    [Fact]
    public void BossFight_TheDrainFliesToTheHeroHp()
    {
        ToField();
        DEF.BEST_HELMET = 98; // a drain on every blow
        Play.Tap(F, "OnClick_WaffBoss");
        // Both extremes start at 0, so each range check can pass only if an active drain effect
        // actually reached that end.
        float least = 0, most = 0;
        // 150 samples at 0.02 s cover three seconds of fighting, and each sample checks every
        // active drain clone under the field page.
        for (int i = 0; i < 150; i++)
        {
            Play.Wait(0.02f);
            foreach (Transform t in Play.At(F).transform)
                if (t.name == "effect_get_hp(Clone)" && t.gameObject.activeSelf)
                    (least, most) = (Math.Min(least, t.localPosition.x), Math.Max(most, t.localPosition.x));
        }
        Assert.InRange(least, -170f, -160f);
        Assert.InRange(most, 174f, 184f);
    }

    [Fact]
    public void BossFight_ALossKeepsTheMonster()
    {
        ToField();
        // 2700 fits the monster rules, ATTACK(n) = 100 + 130n, and 2000 is DEF_HERO.HP with no
        // armor and no HP upgrade.
        DEF.MONSTER = 20; // its first blow (2700) fells the hero (2000 HP)
        Play.Tap(F, "OnClick_WaffBoss");
        Play.Wait(2);
        Assert.True(Play.Shown(Result + "/fail"));
        Assert.False(Play.Shown(F + "/level/boss"));
        Play.Tap(Result, "OnClick_Fail");
        Assert.False(Play.Shown(Result));
        Assert.Equal(20, DEF.MONSTER);
        // A loss pays no gems, so the balance stays at the launch value of zero.
        Assert.True(DEF.JEWEL == 0);
    }

    [Fact]
    public void BossFight_BlocksLeavingUpgradesAndGear()
    {
        ToField();
        Play.Tap(F, "OnClick_WaffBoss");
        // During a fight each of the six buttons must raise the alert; m is passed as the message
        // so a failure names the button.
        foreach (string m in new[] { "OnClick_GoSword", "OnClick_Upgrade_Attack", "OnClick_OpenWeaponHelmet",
                     "OnClick_OpenWeaponArmor", "OnClick_OpenWeaponShield", "OnClick_OpenWeaponWing" })
            Assert.True(Alerts(F, m), m);
        Assert.True(Play.Shown(F));
        Assert.False(Play.Shown(Confirm));
        Assert.False(Play.Shown(Weapon));
        // After leaving the fight the same button works: the weapon popup opens on the shield tab,
        // and switching tabs moves the focus.
        Play.Tap(F, "OnClick_OutBoss");
        Play.Tap(F, "OnClick_OpenWeaponShield");
        Assert.True(Play.Shown(Weapon + "/tap/shield/focus"));
        Play.Tap(Weapon, "OnClick_Wing");
        Assert.True(Play.Shown(Weapon + "/tap/wing/focus"));
        Assert.False(Play.Shown(Weapon + "/tap/shield/focus"));
    }

    // ---- field upgrades ----

    [Fact]
    public void FieldUpgrades_SpendCoinsOrGemsAndLevelUp()
    {
        ToField();
        // From an empty save these calls leave GOLD at 20000 and JEWEL at 1000, as the assert
        // after closing shows.
        DEF.USE_GOLD(20000);
        DEF.USE_JEWEL(1000);
        Play.Tap(F, "OnClick_Upgrade_Attack");
        // The first Attack upgrade costs 2000 coins; closing the confirm popup charges nothing.
        Assert.Equal("2000", Play.Text(Confirm + "/pop/button/gold"));
        Play.Tap(Confirm, "OnClick_Close");
        Assert.True(DEF.GOLD == 20000);

        string[] names = { "Attack", "Critical", "Critical_Rate", "Speed", "HP" };
        for (int i = 0; i < names.Length; i++)
        {
            Play.Tap(F, "OnClick_Upgrade_" + names[i]);
            Play.Tap(Confirm, "OnClick_Upgrade");
            Assert.Equal(1, DEF.UPGRADE_LEVEL_FIELD[i]);
        }
        // Three upgrades are paid in coins (2000 + 2000 + 5000 = 9000, leaving 11000) and two in
        // gems (100 + 50, leaving 850); the theory below shows HP as the 50-gem one.
        Assert.True(DEF.GOLD == 20000 - 2000 - 2000 - 5000);
        Assert.True(DEF.JEWEL == 1000 - 100 - 50);
        Assert.Equal("LV.2", Play.Text(F + "/upgrade_list/attack/pop/level"));
        // After one level the next Attack price is 4000, twice the first.
        Assert.Equal("4000", Play.Text(F + "/upgrade_list/attack/pop/coin"));
        Assert.Equal("10.5%", Play.Text(F + "/upgrade_list/critical_rate/pop/title"));
    }

    /// <summary>
    /// An alert is expected only when coins or gems fall short; at the maximum level the tap does
    /// nothing, no alert and no confirm, and the level is unchanged.
    /// </summary>
    [Theory]
    [InlineData("Attack", 0, 0, true)]          // 2000 coins needed, none owned
    [InlineData("HP", 4, 0, true)]              // 50 gems needed, none owned
    [InlineData("Speed", 3, 30, false)]         // maxed: nothing happens
    [InlineData("Critical_Rate", 2, 100, false)] // maxed: nothing happens
    public void FieldUpgrades_TooPoorAlerts_MaxedIsIgnored(string name, int field, int level, bool alert)
    {
        ToField();
        DEF.UPGRADE_LEVEL_FIELD[field] = level;
        Assert.Equal(alert, Alerts(F, "OnClick_Upgrade_" + name));
        Assert.False(Play.Shown(Confirm));
        Assert.Equal(level, DEF.UPGRADE_LEVEL_FIELD[field]);
    }

    // ---- field skills ----

    [Fact]
    public void FieldSkills_VideoOrGemsGiveTenMinutes_SpeedDoublesAttacksAndCoinDoublesGold()
    {
        ToField();
        // Eleven seconds without skills give the baseline gold for the comparison at the end of
        // this fact.
        Play.Wait(11);
        long plain = DEF.SAVE_GOLD;
        Assert.True(plain > 0);
        Play.Tap(F, "OnClick_UseSkill_Speed");
        Assert.True(Play.Shown(F + "/pop_skill_confirm/pop/text_speed"));
        Play.Tap(F, "OnClick_UseSkill_Confirm"); // video
        // The balance is taken before 100 gems are credited; since the gem purchase must bring
        // JEWEL back to it, exactly 100 gems are spent.
        var gems = DEF.JEWEL;
        DEF.USE_JEWEL(100);
        Play.Tap(F, "OnClick_UseSkill_Coin");
        Play.Tap(F, "OnClick_UseSkill_ByCash_Confirm");
        Assert.True(DEF.JEWEL == gems);
        Play.Tap(F, "OnClick_UseSkill_Costume");
        Play.Tap(F, "OnClick_UseSkill_Confirm");
        Play.Wait(0.1f);
        // The short wait lets all three timers take their 600 s, which is ten minutes.
        Assert.Equal(new[] { 600, 600, 600 }, new[] { DEF.SKILL_SPEED_TIME, DEF.SKILL_COIN_TIME, DEF.SKILL_WEAPON_TIME });
        Assert.False(Play.Shown(F + "/level/button_waff/skill_speed/button"));

        long start = DEF.SAVE_GOLD;
        Play.Wait(11);
        // Doubled attacks and doubled gold would give four times the baseline over the same 11 s;
        // the check asks for at least three and prints both sums when it fails.
        Assert.True(DEF.SAVE_GOLD - start >= 3 * plain, $"{plain} then {DEF.SAVE_GOLD - start}");
        Assert.InRange(DEF.SKILL_SPEED_TIME, 589, 599);
        // 589 s left is 9 min 49 s, so the label begins 00:09:.
        Assert.StartsWith("00:09:", Play.Text(F + "/level/button_waff/skill_speed/time"));
    }

    [Fact]
    public void FieldSkills_GemsNeedAHundred_AndTimersPauseInABossFight()
    {
        ToField();
        // 99 gems is one short of the 100 a gem-bought skill needs, so the purchase alerts, the
        // timer stays 0 and nothing is spent.
        DEF.USE_JEWEL(99);
        Play.Tap(F, "OnClick_UseSkill_Coin");
        Assert.True(Alerts(F, "OnClick_UseSkill_ByCash_Confirm"));
        Play.Wait(0.1f);
        Assert.Equal(0, DEF.SKILL_COIN_TIME);
        Assert.True(DEF.JEWEL == 99);

        DEF.SKILL_SPEED_TIME = 600;
        // Index 2 is Critical_Rate; a negative level removes critical blows, so the boss HP after
        // two blows can be predicted.
        DEF.UPGRADE_LEVEL_FIELD[2] = -20; // no critical blows
        Play.Tap(F, "OnClick_WaffBoss");
        Play.Wait(2.5f);
        Assert.Equal(600, DEF.SKILL_SPEED_TIME);
        // 1000 HP minus two blows of 100, the bare hero's ATTACK in the hero rules, leaves 800,
        // and SKILL_SPEED_TIME still at 600 shows the timer paused during the fight.
        Assert.Equal("800", Play.Text(F + "/level/boss/hp")); // two blows: no speed boost on a boss
    }

    // ---- equipment ----

    [Fact]
    public void Equipment_MergeUpgradesAnItem_TheBestIsEquipped_BagAndItemUpgradesForGems()
    {
        ToField();
        DEF.USE_JEWEL(5000);
        Give(W.HELMET, 4, 4);
        Play.Tap(F, "OnClick_OpenWeaponHelmet");
        // The label reads item count / bag size; a bag at level 0 holds 50.
        Assert.Equal("2 / 50", Play.Text(Weapon + "/information/button_max/text"));
        Play.Tap(Grid + "99995", "OnClick");
        Assert.Equal(1, Items(W.HELMET));
        // Tapping one +4 merges the pair into a single +5 in slot 0, which then becomes the
        // equipped best.
        Assert.Equal(5, DEF.ITEM_HELMET_BAG[0]);
        Assert.Equal(5, DEF.BEST_HELMET);

        Play.Tap(Weapon, "OnClick_Armor");
        Play.Tap(Weapon, "OnClick_UpgradeSize");
        Assert.Equal("500", Play.Text(Weapon + "/pop_upgrade_bag/button/cash"));
        // The first bag level costs 500 gems and raises the armor bag from 50 to 100 slots.
        Play.Tap(Weapon, "OnClick_UpgradeSize_Confirm");
        Assert.Equal(1, DEF.ITEM_ARMOR_BAG_LEVEL);
        Assert.Equal("0 / 100", Play.Text(Weapon + "/information/button_max/text"));

        string[] names = { "Start", "Jump2Rate", "Jump3Rate", "Get2Rate", "Get3Rate" };
        for (int i = 0; i < names.Length; i++)
        {
            Play.Tap(Weapon, "OnClick_Upgrade" + names[i]);
            Play.Tap(Confirm, "OnClick_Upgrade");
            Assert.Equal(1, DEF.UPGRADE_LEVEL_COSTUME[i]);
        }
        // Bag 500, then Start 200, Jump2Rate 100, Jump3Rate 200, Get2Rate 100 and Get3Rate 200:
        // 1300 in all, leaving 3700.
        Assert.True(DEF.JEWEL == 5000 - 500 - 200 - 100 - 200 - 100 - 200);
        Assert.Equal("LV.2", Play.Text(Weapon + "/upgrade_list/start/pop/level"));
        Assert.Equal("+1", Play.Text(Weapon + "/upgrade_list/start/pop/title"));

        Play.Tap(Weapon, "OnClick_Close");
        Assert.Equal("+5", Play.Text(F + "/weapon_list/helmet/plus"));
    }

    [Fact]
    public void Equipment_ItemBelowTheStartLevelIsThrownAway_ALoneItemIsFocused_Plus29Alerts()
    {
        ToField();
        // UPGRADE_LEVEL_COSTUME[0] is the Start level; at 3, the +2 wing lies below it and is
        // shown in red markup.
        DEF.UPGRADE_LEVEL_COSTUME[0] = 3;
        Give(W.WING, 2, 7, 29);
        Play.Tap(F, "OnClick_OpenWeaponWing");
        Assert.Equal("<color=#ff0000>+2</color>", Play.Text(Grid + "99997/level"));
        // Tapping the item below the start level discards it, so three wings become two.
        Play.Tap(Grid + "99997", "OnClick");
        Assert.Equal(2, Items(W.WING));
        // A +7 with no pair to merge with is only focused when tapped.
        Play.Tap(Grid + "99992", "OnClick");
        Assert.True(Play.Shown(Grid + "99992/focus"));
        Assert.True(Alerts(Grid + "99970", "OnClick"));
        // The discarded slot becomes -1 in place; the bag is not compacted, so the +7 and +29 keep
        // their slots.
        Assert.Equal(new[] { -1, 7, 29 }, DEF.ITEM_WING_BAG[0..3]);
    }

    [Fact]
    public void Equipment_FullBagAndTooFewGemsAlert()
    {
        ToField();
        // Bag level 5 is the top (the last fact stops at 5 after seven level-ups), so the bag
        // upgrade alerts and its popup stays closed.
        DEF.ITEM_HELMET_BAG_LEVEL = 5;
        Play.Tap(F, "OnClick_OpenWeaponHelmet");
        Assert.True(Alerts(Weapon, "OnClick_UpgradeSize"));
        Assert.False(Play.Shown(Weapon + "/pop_upgrade_bag"));
        Play.Tap(Weapon, "OnClick_Shield");
        // With no gems on the shield tab, both the bag purchase and the Start upgrade alert, and
        // neither level changes.
        Assert.True(Alerts(Weapon, "OnClick_UpgradeSize_Confirm"));
        Assert.True(Alerts(Weapon, "OnClick_UpgradeStart"));
        Assert.False(Play.Shown(Confirm));
        Assert.Equal(0, DEF.ITEM_SHIELD_BAG_LEVEL);
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(4, false)]
    public void Equipment_NewGradesOpenTheGiftThenTheRatePopup_FiveStarsOpenTheMarket(int stars, bool market)
    {
        ToField();
        Give(W.HELMET, 5);
        Play.Tap(F, "OnClick_OpenWeaponHelmet");
        Play.Tap(Weapon, "OnClick_Close");
        // Closing the popup after a new grade appears opens the first rate popup once the 1.6 s
        // wait has passed; its gift adds 1000 gems to the empty balance.
        Play.Wait(1.6f);
        Assert.True(Play.Shown(Rate + "/pop_first"));
        Play.Tap(Rate, "OnClick_FirstPOP");
        Play.Tap(Rate, "OnClikc_FirstPOP_GetGift");
        Assert.True(DEF.JEWEL == 1000);

        Give(W.ARMOR, 5);
        Play.Tap(F, "OnClick_OpenWeaponArmor");
        Play.Tap(Weapon, "OnClick_Close");
        Play.Wait(1.6f);
        // A second new grade opens the star rating popup, whose scale is not yet 1 while it
        // animates open.
        Assert.True(Play.Shown(Rate + "/pop_rate/arrow"));
        Assert.NotEqual(1f, Play.At(Rate + "/pop_rate").transform.localScale.x); // its opening motion
        Play.Tap(Rate, "OnClick_Star_" + stars);
        // An alert raised by the star tap is closed here, so the check below sees only one opened
        // by OnClick_Rate.
        pop_alert.GetInstance().OnClick_Close();
        string output = Play.Output(() => Play.Tap(Rate, "OnClick_Rate"));
        // Five stars print a store link to standard output, which Play.Output captures; four stars
        // show an alert instead, and in both cases RATE becomes 1.
        Assert.Equal(market, output.Contains("market://details?id=com.jalrato.excalibur"));
        Assert.Equal(!market, Play.Shown("Canvas/pop_alert"));
        Assert.False(Play.Shown(Rate));
        Assert.Equal(1, DEF.RATE);
    }

    // ---- gold save box ----

    [Fact]
    public void SaveBox_PaysTheSavedGold_FiveTimesAfterTheVideo_AndLevelsUpForGems()
    {
        ToField();
        DEF.SAVE_GOLD = 300;
        Play.Tap(F, "OnClick_GoldBox");
        Assert.Equal("300", Play.Text(Box + "/pop/coin"));
        Play.Tap(Box, "OnClick_GetDouble");
        Play.Wait(0.1f);
        // After the video the 300 saved becomes 1500, five times as much, and the close button
        // stays hidden until the gold is collected.
        Assert.Equal(1500, DEF.SAVE_GOLD);
        Assert.False(Play.Shown(Box + "/pop/button_close"));
        Play.Tap(Box, "OnClick_Get");
        // Collecting moves all 1500 into GOLD and empties the box, which then closes.
        Assert.True(DEF.GOLD == 1500);
        Assert.Equal(0, DEF.SAVE_GOLD);
        Assert.False(Play.Shown(Box));

        DEF.USE_JEWEL(150);
        Play.Tap(F, "OnClick_GoldBox");
        Play.Tap(Box, "OnClick_Upgrade");
        // Opening and closing the upgrade popup charges nothing; only Confirm spends the 100 gems.
        Play.Tap(Box, "OnClick_Close_Upgrade");
        Assert.False(Play.Shown(Box + "/pop_upgrade"));
        Play.Tap(Box, "OnClick_Upgrade");
        Assert.Equal("100", Play.Text(Box + "/pop_upgrade/pop/cash"));
        Play.Tap(Box, "OnClick_Upgrade_Confirm");
        Assert.Equal(1, DEF.LEVEL_SAVE_GOLD);
        Assert.True(DEF.JEWEL == 50);
        // Box level 1 is shown as LV.2, the stored level plus one.
        Assert.Equal("LV.2", Play.Text(F + "/icon_gold_save_box/level"));

        Play.Tap(F, "OnClick_GoldBox"); // now 200 gems
        Assert.True(Alerts(Box, "OnClick_Upgrade_Confirm"));
        Assert.Equal(1, DEF.LEVEL_SAVE_GOLD);
    }

    // ---- rules ----

    [Theory]
    [InlineData(0, "1000", 100, 1, 1f, 10)]
    [InlineData(3, "1728", 490, 7, 0.97f, 16)]
    [InlineData(95, null, 12450, 191, 0.1f, 100)]
    public void MonsterRules_HpGrowsByAFifthAStep_SpeedFloorsAtATenth_GemRewardCapsAt100(
        int n, string hp, long attack, int gold, float speed, int ruby)
    {
        // No Play.Start here: the monster rules are read directly with DEF.gEMBLEM_FOCUS set to 0.
        // The rows fit HP 1000 × 1.2ⁿ (1.2³ × 1000 = 1728), attack 100 + 130n, gold 1 + 2n, speed
        // 1 − 0.01n floored at 0.1, and gems 10 + 2n capped at 100 (n 95 would give 200).
        DEF.gEMBLEM_FOCUS = 0;
        if (hp != null) Assert.Equal(hp, DEF_MONSTER.HP(n).ToString());
        Assert.Equal(attack, DEF_MONSTER.ATTACK(n));
        Assert.Equal(gold, DEF_MONSTER.GOLD(n));
        Assert.Equal(speed, DEF_MONSTER.SPEED(n), 4);
        Assert.Equal(ruby, DEF_MONSTER.REWARD_RUBY(n));
    }

    /// <summary>
    /// Level -1 means no item is equipped. In the second row 196 × 1.1 = 215.6 is shown as "215",
    /// and 4000 × 1.5 = 6000.
    /// </summary>
    [Theory]
    [InlineData(0, -1, -1, 0, 0, 0, "100", 2000, 1.1f)]
    [InlineData(2, 0, 0, 1, 1, 0, "215", 6000, 1.085f)]   // 196 +10 %, 4000 +50 %
    public void HeroRules_BonusesCompound(
        int sword, int armor, int wing, int attackLv, int hpLv, int speedLv, string attack, long hp, float speed)
    {
        Play.Start();
        DEF.BEST_SWORD = sword; DEF.BEST_ARMOR = armor; DEF.BEST_WING = wing;
        DEF.UPGRADE_LEVEL_FIELD[0] = attackLv; DEF.UPGRADE_LEVEL_FIELD[4] = hpLv; DEF.UPGRADE_LEVEL_FIELD[3] = speedLv;
        Assert.Equal(attack, DEF_HERO.ATTACK.ToString());
        Assert.Equal(hp, DEF_HERO.HP);
        Assert.Equal(speed, DEF_HERO.SPEED, 4);
    }

    /// <summary>
    /// The box holds 1000 more per level (level 9 gives 10000), and the price starts at 100 and is
    /// capped at 500 by level 9.
    /// </summary>
    [Theory]
    [InlineData(0, 1000, 100)]
    [InlineData(9, 10000, 500)]
    public void HeroRules_SaveBoxGrowsAThousandALevel_PriceCapsAt500(long level, long max, long price)
    {
        DEF.LEVEL_SAVE_GOLD = level;
        Assert.Equal(max, DEF_HERO.GOLD_BOX_MAX);
        Assert.Equal(price, DEF_HERO.GOLD_BOX_UPGRADE_CASH);
    }

    /// <summary>
    /// Five +4s make two pairs: slots 0 and 1 become +5, slots 2 and 3 become -1, and slot 4 keeps
    /// its +4; ASSEMBLE returns the new level, or -1 when there is no pair. With Jump3Rate at 500,
    /// 28 + 3 = 31 is capped at 29.
    /// </summary>
    [Theory]
    [InlineData(new[] { 4, 4, 4, 4, 4 }, 4, 0, 5, new[] { 5, 5, -1, -1, 4 })] // two pairs merge, one is left
    [InlineData(new[] { 4, 6 }, 4, 0, -1, new[] { 4, 6 })]                    // no pair: nothing changes
    [InlineData(new[] { 28, 28 }, 28, 500, 29, new[] { 29, -1 })]             // a sure +3 is capped at 29
    public void WeaponRules_AssembleMergesPairs(int[] bag, int level, int jump3Lv, int result, int[] after)
    {
        Play.Start();
        Give(W.SHIELD, bag);
        DEF.UPGRADE_LEVEL_COSTUME[2] = jump3Lv;
        Assert.Equal(result, DEF_WEAPON.ASSEMBLE(W.SHIELD, level));
        Assert.Equal(after, DEF.ITEM_SHIELD_BAG[0..after.Length]);
    }

    [Fact]
    public void WeaponRules_BagCapacityCountsAndBest()
    {
        Play.Start();
        Assert.Equal(-1, DEF_WEAPON.EquipLevel(W.ARMOR));
        // Fifty items fill a bag of 50: every i divisible by 3 gives a +3 (17 items, i 0 to 48),
        // and the rest give distinct levels 9 + i, the highest being 9 + 49 = 58.
        for (int i = 0; i < 50; i++) Assert.True(DEF_WEAPON.ACCQUIRE_ITEM(W.ARMOR, i % 3 == 0 ? 3 : 9 + i));
        Assert.False(DEF_WEAPON.ACCQUIRE_ITEM(W.ARMOR, 1)); // the bag is full
        Assert.Equal(58, DEF_WEAPON.EquipLevel(W.ARMOR));
        // Only the seventeen +3s share a level, so 17 items can merge.
        Assert.Equal(17, DEF_WEAPON.GetCount_Can_Merge(W.ARMOR)); // every item of a level held twice or more
        // Seven level-ups stop at level 5 with 300 slots, so one more item fits and the count
        // reaches 51.
        for (int i = 0; i < 7; i++) DEF_WEAPON.BAG_LEVEL_UP(W.ARMOR);
        Assert.Equal(5, DEF_WEAPON.BAG_LEVEL(W.ARMOR));
        Assert.Equal(300, DEF_WEAPON.BAG_SIZE(W.ARMOR));
        Assert.True(DEF_WEAPON.ACCQUIRE_ITEM(W.ARMOR, 1));
        Assert.Equal(51, DEF_WEAPON.GET_ITEM_COUNT(W.ARMOR));
    }
}
