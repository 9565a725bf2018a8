/*
 * Covers launch, the intro, the back key, scene reload, ads, audio, labels by device language and
 * the Android bridge. Each test starts through Play.Start. A relaunch passes in the text that the
 * last launch saved to Play.Prefs. Logged and InLanguage swap Console.Error and CurrentUICulture
 * only while their action runs, and restore them in finally even when the action throws, such as
 * QuitException.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupTests : IDisposable
{

    // What the game printed and logged (Debug.Log writes to standard error) while the action ran.
    internal static string Logged(Action action)
    {
        var old = Console.Error;
        var err = new StringWriter();
        Console.SetError(err);
        // The standard error text is appended after the printed output, so a search finds a match
        // in either stream.
        try { return Play.Output(action) + err; } finally { Console.SetError(old); }
    }

    // Runs the action on a device set to that language.
    static void InLanguage(string culture, Action action)
    {
        var old = CultureInfo.CurrentUICulture;
        // The intro title and the labels follow this culture: en-US gives title_en and English
        // words, ko-KR gives title_kr and Korean.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try { action(); } finally { CultureInfo.CurrentUICulture = old; }
    }

    /// <summary>
    /// The seed defaults to 1. Given a save, the launch reads it back, as a new launch of the game
    /// would.
    /// </summary>
    internal static void Start(int seed = 1, string save = null) => Play.Start(seed, save: save);
    public void Dispose() => Play.ResetStatics();

    /// <summary>
    /// The press only takes effect once a frame has run, so each key press is followed by one
    /// frame.
    /// </summary>
    static void Key(KeyCode key) { Input.Press(key); EngineLoop.RunFrame(); }

    [Fact]
    public void StartUpWithoutAServerMakesTheGiftIdOnceAndShowsTheIntro()
    {
        Start();
        // A fresh launch makes the gift box id from 21 uppercase letters. An empty bag slot reads
        // -1.
        Assert.Matches("^[A-Z]{21}$", DEF.GIFX_BOX_ID);
        Assert.Equal(-1, DEF.ITEM_HELMET_BAG[0]);
        Assert.True(Play.Shown("Canvas/page_intro"));
        Play.Wait(0.3f);
        Assert.False(Play.Shown("Canvas/pop_network"));
        string id = DEF.GIFX_BOX_ID;
        // The relaunch uses a different seed, so an equal id must come from the save and not from
        // a second generation.
        Start(seed: 2, save: File.ReadAllText(Play.Prefs));
        Assert.Equal(id, DEF.GIFX_BOX_ID);
    }

    [Theory]
    [InlineData("en-US", "title_en", "title_kr")]
    [InlineData("ko-KR", "title_kr", "title_en")]
    public void IntroShowsTheTitleByLanguageFadesThePromptAndOpensTheInfoPage(string culture, string shown, string hidden) => InLanguage(culture, () =>
    {
        Start();
        Assert.True(Play.Shown("Canvas/page_intro/" + shown));
        Assert.False(Play.Shown("Canvas/page_intro/" + hidden));
        var touch = Play.At("Canvas/page_intro/text_touch").GetComponent<Text>();
        float alpha = touch.color.a;
        Play.Wait(0.5f);
        // The prompt's alpha drops during half a second of waiting, which is the fade.
        Assert.True(touch.color.a < alpha);
        Play.Tap("Canvas/page_intro", "OnClick");
        Assert.True(Play.Shown("Canvas/page_infomation"));
        Assert.False(Play.Shown("Canvas/page_intro"));
        Assert.Equal("0", Play.Text("Canvas/page_infomation/pop/coin"));
        Assert.Equal("0", Play.Text("Canvas/page_infomation/pop/jewel"));
    });

    [Fact]
    public void BackKeyShowsGameOffMarketOpensAndExitSavesThenQuits()
    {
        Start();
        Key(KeyCode.Escape);
        Assert.True(Play.Shown("Canvas/pop_gameoff"));
        // The Upgrade button on the game-off popup opens the store page, seen in the printed
        // output.
        Assert.Contains("open url: market://details?id=com.jalrato.excalibur", Play.Output(() => Play.Tap("Canvas", "OnClick_Upgrade")));
        // The gold is set after the popup opens. It only reaches the relaunch because the exit
        // saves before quitting with code 1.
        DEF.gGOLD = new ScottGarland.BigInteger(12345);
        Assert.Equal(1, Assert.Throws<QuitException>(() => Play.Tap("Canvas", "OnClick_Exit")).code);
        Start(save: File.ReadAllText(Play.Prefs));
        Assert.Equal("12345", DEF.GOLD.ToString());
    }

    [Fact]
    public void RKeyReloadsTheSceneAndTheGameRunsAgain()
    {
        Start();
        Play.Tap("Canvas/page_intro", "OnClick");
        var canvas = Play.At("Canvas");
        Key(KeyCode.R);
        // The old Canvas reference compares equal to null because Unity treats a destroyed object
        // as null, so the reload replaced the scene.
        Assert.True(canvas == null);
        Assert.True(Play.Shown("Canvas/page_intro"));
        Play.Tap("Canvas/page_intro", "OnClick");
        Assert.True(Play.Shown("Canvas/page_infomation"));
        // Tapjoy stays connected across the reload; the new MyTapjoy still has its placements.
        Assert.Contains("tapjoy: ShowContent(Offerwall)", Play.Output(() => { Play.Tap("MyTapjoy", "RequestOfferwall"); Play.Wait(0.1f); }));
    }

    [Fact]
    public void AdsReachTheirServicesAndAFinishedVideoGrantsItsReward()
    {
        Start();
        Play.Wait(0.1f);
        // The flag is cleared first, so its true value at the end shows that the finished rewarded
        // video granted the sell skill.
        page_game.gSkillSell = false;
        string output = Play.Output(() =>
        {
            Play.Tap("Canvas/page_game", "OnClick_UseSkill_Sell");
            Play.Tap("Canvas/page_game", "OnClick_UseSkill_Confirm");
            Play.Tap("MyTapjoy", "RequestRewardVideo");
            Play.Tap("MyTnk", "OnClick_Offerwall");
            Play.Tap("MyAdcolony", "RequestInterstitialAd");
            Play.Tap("MyAdcolony", "RequestInterstitialAd");
            Play.Tap("MyAudienceNetwork", "LoadInterstitial");
            Play.Wait(0.1f);
        });
        Assert.True(page_game.gSkillSell);
        foreach (string line in new[] { "fairbid: Show(Rewarded, FAIRBID_REWARDED_ID)", "tapjoy: TrackEvent(VIDEO_FYBER, SKILL_SELL, 0)",
                     "tapjoy: ShowContent(RewardVideo)", "tnk: showAdList(", "adcolony: ShowAd(", "audience network: InterstitialAd.Show(" })
            Assert.Contains(line, output);
    }

    [Fact]
    public void NoAdsOnceSomethingWasBought()
    {
        Start();
        // Any nonzero purchase amount marks the player as a buyer. Moving pages 19 times then must
        // show no interstitial or banner in the printed or logged text.
        DEF.PURCHASED_MONEY = 1;
        string log = Logged(() => { for (int i = 0; i < 19; i++) Play.Tap("Canvas", "MovePageInfo", true); });
        Assert.DoesNotContain("Show(Interstitial", log);
        Assert.DoesNotContain("ShowBanner", log);
    }

    [Fact]
    public void PagesPlayTheirMusicAndButtonsTheirEffects()
    {
        Assert.Contains("audio: play bgm_intro", Play.Output(() => Start()));
        string output = Play.Output(() =>
        {
            Play.Tap("Canvas/page_intro", "OnClick");
            Play.Tap("Canvas/page_infomation", "OnClick_SuccessRate");
        });
        Assert.Contains("audio: play bgm_infomation", output);
        Assert.Contains("audio: one-shot touch", output);
    }

    [Fact]
    public void NothingSoundsWhileSoundIsSwitchedOff()
    {
        Start();
        // A value of 1 means the sound is switched off. It is saved so the relaunch below reads it
        // from the file.
        DEF.SETTING_SOUND = 1;
        DEF.SAVE();
        string save = File.ReadAllText(Play.Prefs);
        string output = Play.Output(() =>
        {
            // The relaunch runs inside the capture so the intro music it would start is checked
            // too.
            Start(save: save);
            Play.Tap("Canvas/page_intro", "OnClick");
            Play.Tap("Canvas/page_infomation", "OnClick_SuccessRate");
        });
        Assert.DoesNotMatch("audio: (play|one-shot)", output);
    }

    [Theory]
    [InlineData("en-US", "OK", "MAKE COIN")]
    [InlineData("ko-KR", "확인", "공격력")]
    public void LabelsReadTheDeviceLanguage(string culture, string ok, string abilityTitle) => InLanguage(culture, () =>
    {
        Start();
        var label = new GameObject("label");
        // The object is inactive while the component is added, so m_Tag is set before activation
        // makes the label read its text.
        label.SetActive(false);
        label.AddComponent<DEF_Language_realtime>().m_Tag = DEF_Language.REALTIME.WORD_OK;
        label.SetActive(true);
        Assert.Equal(ok, label.GetComponent<Text>().text);
        Play.Tap("Canvas/page_intro", "OnClick");
        Assert.Equal(abilityTitle, Play.Text("Canvas/page_infomation/pop/upgrade_list/cashknight/title"));
    });

    [Fact]
    public void CanvasScalerLeansTowardWidth()
    {
        Start();
        // In Unity's CanvasScaler, 0 matches width only and 1 matches height only, so 0.337
        // weights width more than height.
        Assert.Equal(0.337f, Play.At("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
    }

    [Fact]
    public void AndroidCallsReachTheActivityAndTheVersionMessageIsKept()
    {
        Start();
        Assert.Contains("android: ShareBox(x)", Play.Output(() => MyAndroidPlugin.GetInstance().CallJavaFunc("ShareBox", "x")));
        // This imitates the Java side sending the version back to MyAndroidPlugin, which stores
        // the string in MyDeviceInfo.
        Player.Execute("send MyAndroidPlugin GetAndroidVersion 14");
        Assert.Equal("14", MyDeviceInfo.ANDROID_VERSION);
    }
}
