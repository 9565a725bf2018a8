// What talks to the game server: the start-up report, settings, cloud save, gift box, coupon
// and Cashknight gifts. Each test gets its own game server stand-in on a
// free loopback port; the start-up replies the stand-in never gives come from a tiny listener here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
    const string Setting = "Canvas/page_infomation/pop/pop_setting";
    const string Gifts = Setting + "/pop/pop_gift_box/Scroll View/Viewport/Content/icon_gift_box(Clone)";
    const string Coupon = "Canvas/pop_coupon";
    const string Knight = "Canvas/page_infomation/pop/pop_cashknight";
    const string Send = Knight + "/pop_send_gift_to_cashknight";
    const string Down = "http://127.0.0.1:9";

    readonly GameServer server;
    readonly string url;
    HttpListener fake;
    readonly List<string> asked = new List<string>();

    public ServerTests()
    {
        url = "http://127.0.0.1:" + FreePort();
        server = new GameServer(Path.Combine(AppContext.BaseDirectory, "data.txt"));
        server.Start(url + "/");
    }

    public void Dispose() { server.Stop(); fake?.Close(); }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // A listener that answers every request with reply(path) and records the paths asked.
    string Fake(Func<string, string> reply)
    {
        string at = "http://127.0.0.1:" + FreePort();
        fake = new HttpListener();
        fake.Prefixes.Add(at + "/");
        fake.Start();
        var l = fake;
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var c = l.GetContext();
                    string path = c.Request.Url.AbsolutePath.Trim('/');
                    lock (asked) asked.Add(path);
                    byte[] b = Encoding.UTF8.GetBytes(reply(path));
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { }   // closed
        }) { IsBackground = true }.Start();
        return at;
    }

    // The game after the intro, on the info page, talking to this test's server.
    void StartOnInfoPage()
    {
        Launch(url);
        Play.Wait(0.3f);
        Play.Tap("Canvas/page_intro", "OnClick");
    }

    // A launch, from a save when one is given.
    static void Launch(string server, string save = null)
    {
        Play.Start(server: server, save: save);
    }

    // A relaunch from what the last launch saved.
    static void Relaunch(string server) => Launch(server, File.ReadAllText(Play.Prefs));

    static void TypeAndUse(string code)
    {
        Play.At(Coupon + "/InputField").GetComponent<UnityEngine.UI.InputField>().text = code;
        Play.Tap(Coupon, "InputValueChange");
        Play.Tap(Coupon, "OnClick_Use");
        Play.Wait(0.2f);
    }

    static string Lang(DEF_Language.REALTIME key) => DEF_Language.GetRealtime(key);

    // The report's OK$ sets the server time and registers converting; a later launch does
    // not register again.
    [Fact]
    public void StartUpReportSetsServerTimeAndRegistersConvertingOnce()
    {
        string at = Fake(p => p == "sc_excalibur_userinfo" ? "OK$1700000000" : "OK$SUCCESS");
        Launch(at);
        Play.Wait(0.3f);
        Assert.Equal(1700000000, DEF_NETWORK.SERVER_TIME);
        Assert.Equal(1, DEF.CONVERT_REGISTER);
        Assert.False(Play.Shown("Canvas/pop_network"));
        DEF.SAVE();
        Relaunch(at);
        Play.Wait(0.3f);
        Assert.Equal(new[] { "sc_excalibur_userinfo", "sc_cashknight_event_join_converting", "sc_excalibur_userinfo" }, asked);
    }

    // UPGRADE$ and BLOCK$ show their popup with the rest of the reply; no server time, no
    // converting.
    [Theory]
    [InlineData("UPGRADE$", "Canvas/pop_upgrade")]
    [InlineData("BLOCK$", "Canvas/pop_block")]
    public void StartUpReplyShowsItsPopupWithTheText(string kind, string popup)
    {
        Launch(Fake(p => kind + "Please update"));
        Play.Wait(0.3f);
        Assert.True(Play.Shown(popup));
        Assert.Equal("Please update", Play.Text(popup + "/text"));
        Assert.Equal(-1, DEF_NETWORK.SERVER_TIME);
        Assert.Equal(new[] { "sc_excalibur_userinfo" }, asked);
    }

    // The start-up report, server down: the network popup closes, nothing else is shown or registered.
    [Fact]
    public void StartUpWithServerDownClosesTheNetworkPopupOnly()
    {
        Launch(Down);
        Play.Wait(0.3f);
        Assert.False(Play.Shown("Canvas/pop_network"));
        Assert.False(Play.Shown("Canvas/pop_upgrade"));
        Assert.Equal(-1, DEF_NETWORK.SERVER_TIME);
        Assert.Equal(0, DEF.CONVERT_REGISTER);
    }

    // The rule every request goes through: only an OK$ body passes; the failure kind leads the text.
    [Theory]
    [InlineData("OK$1", "")]
    [InlineData("", "Error Data null\n")]
    [InlineData("NO$GIFT", "Error false packet\nNO$GIFT")]
    [InlineData(null, "Network Error\n")]
    public void CheckNetworkErrorNamesTheFailure(string body, string expected)
    {
        string at = body == null ? Down : Fake(p => body);
        Environment.SetEnvironmentVariable("GAME_SERVER", at);
        string result = DEF_NETWORK.CheckNeworkError(new WWW("https://api.game-server.example/x", new WWWForm()));
        if (body == null) Assert.StartsWith(expected, result);
        else Assert.Equal(expected, result);
    }

    // Sound toggles and is saved; the services and Android calls are made; game off quits.
    [Fact]
    public void SettingsToggleSoundAndCallTheServices()
    {
        StartOnInfoPage();
        Play.Tap("Canvas/page_infomation", "OnClick_Setting");
        Assert.True(Play.Shown(Setting));
        Play.Tap(Setting, "OnClick_Sound");
        Assert.Equal(1, DEF.SETTING_SOUND);
        Assert.True(Play.Shown(Setting + "/pop/setting/sound/off"));
        Assert.False(Play.Shown(Setting + "/pop/setting/sound/on"));
        string output = Play.Output(() =>
        {
            foreach (var m in new[] { "OnClick_Achieve", "OnClick_Ranking", "OnClick_Email", "OnClick_Share", "OnClick_Facebook" })
                Play.Tap(Setting, m);
        });
        foreach (var call in new[] { "social: ShowAchievementsUI()", "social: ShowLeaderboardUI()",
                     "android: SendEmail(", "android: ShareBox(", "android: GoFacebook(FACEBOOK_PAGE_ID" })
            Assert.Contains(call, output);
        Assert.Equal(1, Assert.Throws<QuitException>(() => Play.Tap(Setting, "OnClick_GameOff")).code);
        Relaunch(url);
        Assert.Equal(1, DEF.SETTING_SOUND);
    }

    // The first tap signs in; the save goes up, and a load brings it back on the next launch.
    [Fact]
    public void CloudSaveSignsInThenMovesAndLoadsTheSave()
    {
        StartOnInfoPage();
        Play.Tap("Canvas/page_infomation", "OnClick_Setting");
        Play.Tap(Setting, "OnClick_Move");
        Assert.Equal(Environment.UserName, MyDeviceInfo.CLOUD_ID);
        Assert.False(Play.Shown(Setting + "/pop/pop_data_move"));
        DEF.USE_JEWEL(777);
        DEF.SAVE();
        Play.Tap(Setting, "OnClick_Move");
        Assert.True(Play.Shown(Setting + "/pop/pop_data_move"));
        Play.Tap(Setting, "OnClick_Move_Confirm");
        Play.Wait(0.2f);
        Assert.True(Play.Shown(Setting + "/pop/pop_success_move"));
        DEF.USE_JEWEL(-700);
        DEF.SAVE();
        Play.Tap(Setting, "OnClick_Load");
        Play.Tap(Setting, "OnClick_Load_Confirm");
        Play.Wait(0.2f);
        Assert.True(Play.Shown(Setting + "/pop/pop_success_load"));
        DEF.SAVE();   // blocked: the loaded save stays
        Relaunch(url);
        Assert.Equal("777", DEF.JEWEL.ToString());

        // After a restart, with no save since, the save that goes up is the one loaded at start.
        Play.Tap(Setting, "OnClick_Move");
        Play.Tap(Setting, "OnClick_Move");
        Play.Tap(Setting, "OnClick_Move_Confirm");
        Play.Wait(0.2f);
        Play.Tap(Setting, "OnClick_Load");
        Play.Tap(Setting, "OnClick_Load_Confirm");
        Play.Wait(0.2f);
        Relaunch(url);
        Assert.Equal("777", DEF.JEWEL.ToString());
    }

    // Loading with nothing uploaded says so and keeps the save.
    [Fact]
    public void CloudLoadWithNothingUploadedShowsTheEmptyAlert()
    {
        StartOnInfoPage();
        MyDeviceInfo.CLOUD_ID = "NOBODY";
        Play.Tap("Canvas/page_infomation", "OnClick_Setting");
        Play.Tap(Setting, "OnClick_Load");
        Play.Tap(Setting, "OnClick_Load_Confirm");
        Play.Wait(0.2f);
        Assert.Equal(Lang(DEF_Language.REALTIME.ALERT_EMPTY_DATA), Play.Text("Canvas/pop_alert/pop/text"));
        Assert.False(Play.Shown(Setting + "/pop/pop_success_load"));
        Assert.False(DEF.gSaveBlock);
    }

    // Opening settings lists the gifts; a claimed gift is credited and leaves the list.
    [Fact]
    public void GiftBoxListsGiftsAndCreditsTheClaimedOne()
    {
        Launch(url);
        DEF.GIFX_BOX_ID = "GIFTBOXIDFORTESTSAAAA";
        Play.Tap("Canvas/page_intro", "OnClick");
        Play.Tap("Canvas/page_infomation", "OnClick_Setting");
        Play.Wait(0.2f);
        Assert.Equal("Welcome gems", Play.Text(Gifts + "/title"));
        Assert.Equal("50", Play.Text(Gifts + "/button/count"));
        Assert.Contains("title: Welcome gems", Play.Show(Setting));
        Play.Tap(Gifts, "OnClick_Get");
        Play.Wait(0.4f);
        Assert.Equal("50", DEF.JEWEL.ToString());
        Assert.Equal("Welcome coins", Play.Text(Gifts + "/title"));
        Play.Tap(Gifts, "OnClick_Get");
        Play.Wait(0.4f);
        Assert.Equal("10000", DEF.GOLD.ToString());
        Assert.Equal("Event reward", Play.Text(Gifts + "/title"));
        Relaunch(url); // the credits were saved
        Assert.Equal(("50", "10000"), (DEF.JEWEL.ToString(), DEF.GOLD.ToString()));
    }

    // A coupon credits its gems once; used again it shows its error and credits nothing.
    [Fact]
    public void CouponCreditsGemsOnce()
    {
        StartOnInfoPage();
        TypeAndUse("WELCOME100");
        Assert.Equal("100", DEF.JEWEL.ToString());
        Assert.Equal("100", Play.Text(Coupon + "/pop_result/text"));
        TypeAndUse("WELCOME100");
        Assert.Equal("100", DEF.JEWEL.ToString());
        Assert.Equal(Lang(DEF_Language.REALTIME.ERROR_COUPON_ALREADY), Play.Text(Coupon + "/pop_error/text"));
    }

    // An unknown code, or no server, shows its error and credits nothing.
    [Theory]
    [InlineData("NOSUCHCODE", false)]
    [InlineData("GEMS500", true)]
    public void CouponErrorsCreditNothing(string code, bool serverDown)
    {
        StartOnInfoPage();
        if (serverDown) server.Stop();
        string error = serverDown ? "Network Error\n" : Lang(DEF_Language.REALTIME.ERROR_COUPON_INVALID);
        TypeAndUse(code);
        Assert.Equal("0", DEF.JEWEL.ToString());
        Assert.StartsWith(error, Play.Text(Coupon + "/pop_error/text"));
        Assert.False(Play.Shown(Coupon + "/pop_wait"));
    }

    // The Cashknight popup with a shown level of 10, and the first tier's send popup open.
    void OpenFirstTier(string keptId = "")
    {
        Launch(url);
        DEF.MONSTER = 9;
        DEF.SEND_RANKING_ID = keptId;
        Play.Tap("Canvas/page_intro", "OnClick");
        Play.Tap("Canvas/page_infomation", "OnClick_Cashknight");
        Assert.True(Play.Shown(Knight));
        Play.Tap(Knight, "OnClick_GetGift", 0);
        Assert.True(Play.Shown(Send));
    }

    // In the open send popup: yes, I have an id; type it and have it checked.
    void CheckId(string id)
    {
        Play.Tap(Send, "OnClick_First_OK");
        Play.At(Send + "/pop/makeID/button_make/InputField").GetComponent<UnityEngine.UI.InputField>().text = id;
        Play.Tap(Send, "InputValueChange");
        Play.Tap(Send, "OnClick_Input");
        Play.Wait(0.2f);
    }

    // An id is checked and kept; the tier's gift is sent once and the tier shows the id.
    [Fact]
    public void CashknightIdIsKeptAndTheTierGiftSentOnce()
    {
        OpenFirstTier();
        Assert.True(Play.Shown(Knight + "/coupon/level_2/lock"));
        Assert.True(Play.Shown(Send + "/pop/makeID/first_question"));
        CheckId("KNIGHT001");
        Assert.True(Play.Shown(Send + "/pop/makeID/pop_confirm"));
        Play.Tap(Send, "OnClick_MakeConfirmOK");
        Assert.Equal("KNIGHT001", DEF.SEND_RANKING_ID);
        Assert.True(Play.Shown(Send + "/pop/send/button_send"));
        Assert.Equal("10,000", Play.Text(Send + "/pop/send/button_send/cash"));
        Play.Tap(Send, "OnClick_Send");
        Play.Wait(0.2f);
        Assert.Equal("KNIGHT001", DEF.GET_CASHKNIGHT_COUPON[0]);
        Assert.Equal("KNIGHT001", Play.Text(Knight + "/coupon/level_1/ranking_id"));
        Assert.False(Play.Shown(Knight + "/coupon/level_1/button"));
        Assert.False(Play.Shown(Send));
        Play.Tap(Knight, "OnClick_GetGift", 0);
        Assert.False(Play.Shown(Send));
        Relaunch(url);
        Assert.Equal("KNIGHT001", DEF.SEND_RANKING_ID);
        Assert.Equal("KNIGHT001", DEF.GET_CASHKNIGHT_COUPON[0]);
    }

    // An unknown id is refused and not kept; a kept id can be changed (modify goes back to
    // the prefilled entry).
    [Fact]
    public void CashknightUnknownIdIsRefusedAndAKeptIdCanBeModified()
    {
        OpenFirstTier();
        CheckId("NOBODY");
        Assert.Equal(Lang(DEF_Language.REALTIME.ERROR_NO_EXIST), Play.Text(Send + "/pop_network_error/text"));
        Assert.False(Play.Shown(Send + "/pop/makeID/pop_confirm"));
        Assert.Equal("", DEF.SEND_RANKING_ID);
        CheckId("KNIGHT002");
        Play.Tap(Send, "OnClick_MakeConfirmNO");
        Assert.Equal("", DEF.SEND_RANKING_ID);
        Play.Tap(Send, "OnClick_Input");
        Play.Wait(0.2f);
        Play.Tap(Send, "OnClick_MakeConfirmOK");
        Play.Tap(Send, "OnClick_GoModify");
        Assert.True(Play.Shown(Send + "/pop/send/button_modify"));
        Play.Tap(Send, "OnClick_Modify");
        Assert.True(Play.Shown(Send + "/pop/makeID/button_make"));
        Assert.Equal("KNIGHT002", Play.At(Send + "/pop/makeID/button_make/InputField").GetComponent<UnityEngine.UI.InputField>().text);
    }

    // The server sends a tier's gift to an id only once, even from another save.
    [Fact]
    public void CashknightTierAlreadySentToTheIdIsNotRecorded()
    {
        foreach (int launch in new[] { 1, 2 })
        {
            OpenFirstTier("KNIGHT001");
            Play.Tap(Send, "OnClick_Send");
            Play.Wait(0.2f);
        }
        Assert.Equal("", DEF.GET_CASHKNIGHT_COUPON[0]);
        Assert.Equal(Lang(DEF_Language.REALTIME.ALERT_ALREADY_GIFT).Replace("[ID]", "KNIGHT001"), Play.Text("Canvas/pop_alert/pop/text"));
    }
}
