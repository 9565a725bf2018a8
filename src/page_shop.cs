/*
 * Runs the shop page, which has three offers: a rewarded-video gold offer with a ten-view cycle
 * and a cooldown, a fixed trade of 1000 jewels for gold behind a confirm popup, and in-app
 * purchase buttons. Init must run first to look up the UI children, and Open then computes the
 * gold amounts and refreshes each panel. FixedUpdate polls the static flags on each physics step
 * to grant the video reward, refresh the event offers and show or hide the network-wait popup. The
 * static PurchaseResult applies bought goods to DEF. RealTimeUpdate counts down the cooldown that
 * RefreshFreeGoldTime displays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class page_shop : MonoBehaviour {

    /// <summary>
    /// Values held in DEF.VIDEO_SKIP and DEF.VIDEO_SKIP_JUMP: VIDEO_NO keeps the matching event
    /// offer visible, and PurchaseResult writes VIDEO_SKIP once that event is bought, which hides
    /// it.
    /// </summary>
    public const string VIDEO_SKIP_NO = "VIDEO_NO";
    public const string VIDEO_SKIP_OK = "VIDEO_SKIP";

    /// <summary>
    /// Static so it can be raised without a reference to this page; FixedUpdate pays one video
    /// reward each time it finds this true, clearing it first.
    /// </summary>
    public static bool gFreeVideoCoin = false;
    /// <summary>
    /// gSuccessIAP is raised by PurchaseResult and consumed by FixedUpdate to refresh the event
    /// offers; gStartIAP keeps the network-wait popup up while it is true.
    /// </summary>
    public static bool gSuccessIAP = false;
    public static bool gStartIAP = false;

    /// <summary>
    /// Gold for the next free video, set by RefreshFreeGold; it already includes the x5 bonus when
    /// the next view is the tenth.
    /// </summary>
    private long m_GetGold = 0;
    /// <summary>
    /// Gold paid for 1000 jewels, recomputed on each Open.
    /// </summary>
    private long m_GetGoldByRuby = 0;

    private Move m_POPMotion = null;

    private ScrollRect m_Scroll = null;
    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    private Image m_FreeVideoCoinGage = null;
    private Text m_FreeVideoCoinCount = null;
    private Text m_FreeVideoCoin = null;
    private Text m_PotCoinCount = null;

    private GameObject m_RubyEvent = null;
    private GameObject m_RubyEventJump = null;
    private GameObject m_RubyBig = null;
    private GameObject m_POPNetwork = null;

    private Move m_POPConfirm = null;

    private Move m_POPFreeCoinReward = null;
    private Text m_TextPOPFreeCoinReward = null;

    /// <summary>
    /// m_Frame01 adds up seconds to 0.1 and m_Frame01Count counts those ticks; ten ticks make one
    /// second of cooldown.
    /// </summary>
    private float m_Frame01 = 0.0f;
    private int m_Frame01Count = 0;

    public void Open() {
        this.gameObject.SetActive(true);
        this.m_POPMotion.StartMotion();

        // Example: if DEF_MONSTER.GOLD returns 3 the trade gives 15000 gold; any result below 1 is
        // raised to the 5000 floor.
        this.m_GetGoldByRuby = DEF_MONSTER.GOLD(DEF.MONSTER) * 5000;
        this.m_GetGoldByRuby = (this.m_GetGoldByRuby < 5000) ? 5000 : this.m_GetGoldByRuby;

        this.m_PotCoinCount.text = DEF_UTILITY.GetMoneyText(this.m_GetGoldByRuby);

        this.RefreshFreeGoldTime();
        this.RefreshFreeGold();
        this.RefreshEventInfo();
    }
    public void OnClick_Close() {
        this.gameObject.SetActive(false);
    }
    public void OnClick_Buy_FreeCoin() {
        // The video is offered only while the cooldown is zero; any earlier pending reward signal
        // is cleared before the ad starts.
        if(DEF.VIDEO_FREEGOLD_TIME == 0) {
            gFreeVideoCoin = false;
            MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.FREE_COINx10);
        }
    }
    public void OnClick_Buy_Coin() {
        // Refuses before the confirm popup opens; the confirm handler repeats the check because it
        // is a separate click entry.
        if(DEF.JEWEL < 1000) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
            return;            
        }

        this.m_POPConfirm.gameObject.SetActive(true);
        this.m_POPConfirm.StartMotion();
    }
    public void OnClick_Buy_Coin_Confirm() {
        if(DEF.JEWEL < 1000) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
            return;            
        }

        m_POPConfirm.gameObject.SetActive(false);

        // The jewel cost is passed as -1000, the negative of the amount checked above, and the
        // gold as a positive amount; SAVE follows both changes.
        DEF.USE_JEWEL(-1000);
        DEF.USE_GOLD(this.m_GetGoldByRuby);
        DEF.SAVE();

        this.m_POPFreeCoinReward.gameObject.SetActive(true);
        this.m_POPFreeCoinReward.StartMotion();
        this.m_TextPOPFreeCoinReward.text = DEF_UTILITY.GetMoneyText(this.m_GetGoldByRuby);
    }
    public void OnClick_Buy_Event() {
        // Raising gStartIAP makes FixedUpdate show the network-wait popup; clearing gSuccessIAP
        // means only a result arriving after this request triggers a refresh.
        gStartIAP = true;
        gSuccessIAP = false;
        MyIAP.GetInstance().BuyProductID("event_video");
    }
    public void OnClick_Buy_Event_Jump() {
        gStartIAP = true;
        gSuccessIAP = false;
        MyIAP.GetInstance().BuyProductID("event_jump_video");
    }
    public void OnClick_Buy_RubySmall() {
        gStartIAP = true;
        gSuccessIAP = false;
        MyIAP.GetInstance().BuyProductID("ruby_small");
    }
    public void OnClick_Buy_RubyBig() {
        gStartIAP = true;
        gSuccessIAP = false;
        MyIAP.GetInstance().BuyProductID("ruby_big");
    }
    
    //---------------- private ---------------------------------
    
    public void Init() {
        this.m_POPMotion = this.transform.Find("pop").GetComponent<Move>();
        this.m_Scroll = this.m_POPMotion.transform.Find("Scroll View").GetComponent<ScrollRect>();

        this.m_FreeVideoCoinGage = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("gold_free").Find("gage").Find("fill").GetComponent<Image>();
        this.m_FreeVideoCoinCount = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("gold_free").Find("count").GetComponent<Text>();
        this.m_FreeVideoCoin = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("gold_free").Find("coin").GetComponent<Text>();
        this.m_PotCoinCount = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("gold").Find("coin").GetComponent<Text>();

        this.m_RubyEvent = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("ruby_event").gameObject;
        this.m_RubyEventJump = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("ruby_event_jump").gameObject;
        this.m_RubyBig = this.m_POPMotion.transform.Find("Scroll View").Find("Viewport").Find("grid").Find("ruby_big").gameObject;
        this.m_POPNetwork = this.transform.Find("pop_network_wait").gameObject;

        this.m_POPConfirm = this.transform.Find("pop_buy_confirm").GetComponent<Move>();
        this.m_POPFreeCoinReward = this.transform.Find("pop_free_reward").GetComponent<Move>();
        this.m_TextPOPFreeCoinReward = this.m_POPFreeCoinReward.transform.Find("coin").GetComponent<Text>();
    }
    /// <summary>
    /// Not a Unity message, so it runs only when called, using Time.deltaTime as the frame length.
    /// Each 0.1 s tick resets the accumulator to 0, dropping any overshoot. After 10 ticks, one
    /// second comes off the cooldown and is added to total play time.
    /// </summary>
    public void RealTimeUpdate() {
        if(DEF.VIDEO_FREEGOLD_TIME > 0) {
            this.m_Frame01 += Time.deltaTime;
            if(this.m_Frame01 >= 0.1f) {
                this.m_Frame01 = 0.0f;
                this.m_Frame01Count += 1;
                if(this.m_Frame01Count == 10) {
                    this.m_Frame01Count = 0;
                    DEF.VIDEO_FREEGOLD_TIME -= 1;
                    DEF.TOTAL_PLAY_TIME += 1;
                }
            }
        }
    }
    void FixedUpdate() {
        this.RefreshFreeGoldTime();

        //---Free Coin
        if(gFreeVideoCoin) {
            gFreeVideoCoin = false;

            // The view is counted before paying. The tenth view starts a 43200-second (12 hour)
            // cooldown and restarts the cycle at 0.
            DEF.VIDEO_FREEGOLD_COUNT += 1;
            if(DEF.VIDEO_FREEGOLD_COUNT == 10) {
                DEF.VIDEO_FREEGOLD_TIME = 60 * 60 * 12;
                DEF.VIDEO_FREEGOLD_COUNT = 0;
            }

            // m_GetGold was computed while the count was 9, so the tenth view pays five times the
            // usual amount. The RefreshFreeGold call below then recomputes the next payout without
            // the bonus.
            DEF.USE_GOLD(this.m_GetGold);
            DEF.SAVE();

            this.m_POPFreeCoinReward.gameObject.SetActive(true);
            this.m_POPFreeCoinReward.StartMotion();
            this.m_TextPOPFreeCoinReward.text = DEF_UTILITY.GetMoneyText(this.m_GetGold);

            this.RefreshFreeGold();
        }
        //---Jewel
        if(gSuccessIAP) {
            gSuccessIAP = false;
            this.RefreshEventInfo();
        }

        //---Network
        if(gStartIAP) {
            // Follows gStartIAP on every step, so the wait popup stays up until that flag is
            // cleared.
            DEF_UTILITY.GameObjectSetEnable(this.m_POPNetwork.gameObject, true);
        } else {
            DEF_UTILITY.GameObjectSetEnable(this.m_POPNetwork.gameObject, false);
        }
    }
    private void RefreshFreeGoldTime() {
        if(DEF.VIDEO_FREEGOLD_TIME > 0) {
            this.m_FreeVideoCoinCount.text = DEF_UTILITY.TimeString(DEF.VIDEO_FREEGOLD_TIME);
            this.m_FreeVideoCoinGage.fillAmount = 0.0f;
        } else {
            // Empties the shared builder first; without this, each call would append to the
            // previous text.
            this.m_TempStr.Remove(0, this.m_TempStr.Length);
            this.m_TempStr.Append(DEF.VIDEO_FREEGOLD_COUNT);
            this.m_TempStr.Append(" / 10");
            this.m_FreeVideoCoinCount.text = this.m_TempStr.ToString();

            // Example: after 4 views the label reads "4 / 10" and the gauge is 0.4. During
            // cooldown the gauge is empty and the label shows the remaining time instead.
            this.m_FreeVideoCoinGage.fillAmount = (float)DEF.VIDEO_FREEGOLD_COUNT / 10.0f;
        }
    }
    private void RefreshFreeGold() {
        // The base payout is GOLD times 1000, with a floor of 1000. When 9 views are done, the
        // next (tenth) payout is multiplied by 5, so GOLD 3 gives 3000 normally and 15000 for the
        // tenth.
        this.m_GetGold = DEF_MONSTER.GOLD(DEF.MONSTER) * 1000;
        this.m_GetGold = (this.m_GetGold < 1000) ? 1000 : this.m_GetGold;
        if(DEF.VIDEO_FREEGOLD_COUNT == 9) {
            this.m_GetGold *= 5;
        }
        this.m_FreeVideoCoin.text = DEF_UTILITY.GetMoneyText(this.m_GetGold);     
    }
    private void RefreshEventInfo() {
        // Each event offer is shown only while its DEF flag still equals VIDEO_NO; any other value
        // hides it.
        if(DEF.VIDEO_SKIP.Equals(VIDEO_SKIP_NO))this.m_RubyEvent.gameObject.SetActive(true);
        else                                    this.m_RubyEvent.gameObject.SetActive(false);
        if(DEF.VIDEO_SKIP_JUMP.Equals(VIDEO_SKIP_NO))this.m_RubyEventJump.gameObject.SetActive(true);
        else                                         this.m_RubyEventJump.gameObject.SetActive(false);

        // Scrolls the offer row back to its left edge after the offers are shown or hidden.
        this.m_Scroll.horizontalNormalizedPosition = 0.0f;
    }
    
    //---------------- callback ---------------------------------

    public static void PurchaseResult(string nProductID) {
        // Static because it touches only DEF and the static flags. gSuccessIAP is raised for every
        // product ID, listed or not, so FixedUpdate refreshes the offers.
        gSuccessIAP = true;
        switch(nProductID) {
            case "event_video": 
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_FINISH_PURCHASE));
                // Each paid product shows the completion alert, adds to PURCHASED_MONEY, grants
                // jewels through USE_JEWEL and saves. The two event products also write
                // VIDEO_SKIP_OK so that their offer disappears.
                DEF.PURCHASED_MONEY += 36000;
                DEF.VIDEO_SKIP = VIDEO_SKIP_OK;
                DEF.USE_JEWEL(12000);
                DEF.SAVE();
            break;
            case "event_jump_video": 
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_FINISH_PURCHASE));
                DEF.PURCHASED_MONEY += 36000;
                DEF.VIDEO_SKIP_JUMP = VIDEO_SKIP_OK;
                DEF.USE_JEWEL(12000);
                DEF.SAVE();
            break;
            case "ruby_big":
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_FINISH_PURCHASE));
                DEF.PURCHASED_MONEY += 36000;
                DEF.USE_JEWEL(22000);
                DEF.SAVE();
            break;
            case "ruby_small":
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_FINISH_PURCHASE));
                DEF.PURCHASED_MONEY += 12000;
                DEF.USE_JEWEL(6000);
                DEF.SAVE();
            break;
            // These IDs, like any unlisted ID, grant nothing and run only the shared steps after
            // the switch.
            case "video_reward":
            break;
            case "android.test.reward":
            break;
        }

        // Runs for every product ID: finds RootInit on the object named Canvas to adjust the page
        // position, then hides the banner ad.
        GameObject.Find("Canvas").GetComponent<RootInit>().AdjustPagePosition();
        MyUnityADS.GetInstance().HiddenBanner();
    }
}
