/*
 * Shows five coupon slots that unlock as DEF.MONSTER passes fixed thresholds. Refresh marks each
 * slot as locked, claimable or claimed; a claimed slot shows its stored text from
 * DEF.GET_CASHKNIGHT_COUPON. Clicking a claimable slot opens the send-gift popup for that index.
 * Init wires the slot children, initialises that popup with this object and fills the shared
 * REWARD table.
 */
using UnityEngine;
using UnityEngine.UI;

public class pop_cashknight : MonoBehaviour {

    /// <summary>
    /// Reward amount for each slot index, filled by Init; static so it can be read without a
    /// reference to this popup.
    /// </summary>
    public static int[] REWARD = new int[5];

    private Image[] m_ImageLock   = new Image[5];
    private Image[] m_ImageButton = new Image[5];
    private Text[]  m_TextRankingID = new Text[5];

    private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

    private page_infomation      m_PageInfo = null;
    private pop_send_gift_to_cashknight m_POPSendGift = null;

    public void Refresh() {
        for(int i=0; i<this.m_ImageLock.Length; i++) {
            if(this.IsOpen(i)) {
                this.m_ImageLock[i].gameObject.SetActive(false);
                // An empty stored string means the slot is not yet claimed, so the ON button
                // shows; otherwise the button is hidden and the stored text shown.
                if(DEF.GET_CASHKNIGHT_COUPON[i].Length < 1) {
                    this.m_ImageButton[i].gameObject.SetActive(true);
                    this.m_ImageButton[i].sprite = DEF_Sprite.gButtonON;
                    this.m_TextRankingID[i].gameObject.SetActive(false);
                } else {
                    this.m_ImageButton[i].gameObject.SetActive(false);
                    this.m_TextRankingID[i].gameObject.SetActive(true);
                    this.m_TextRankingID[i].text = DEF.GET_CASHKNIGHT_COUPON[i];
                }
            } else {
                // A locked slot shows the lock over an OFF button.
                this.m_ImageLock[i].gameObject.SetActive(true);
                this.m_ImageButton[i].gameObject.SetActive(true);
                this.m_TextRankingID[i].gameObject.SetActive(false);
                this.m_ImageButton[i].sprite = DEF_Sprite.gButtonOFF;
            }
        }
    }
    /// <summary>
    /// The thresholds on DEF.MONSTER + 1 are 10, 30, 60, 100 and 150. For example, DEF.MONSTER 29
    /// opens slots 0 and 1. Any index outside 0..4 returns false.
    /// </summary>
    bool IsOpen(int nIndex) {
        if(nIndex == 0 && DEF.MONSTER + 1 >=  10) {
            return true;
        }
        if(nIndex == 1 && DEF.MONSTER + 1 >=  30) {
            return true;
        }
        if(nIndex == 2 && DEF.MONSTER + 1 >=  60) {
            return true;
        }
        if(nIndex == 3 && DEF.MONSTER + 1 >= 100) {
            return true;
        }
        if(nIndex == 4 && DEF.MONSTER + 1 >= 150) {
            return true;
        }
        return false;
    }

    //---------------------------------------------------------------

    public void OnClick_GetGift(int nIndex) {
        DEF.DEBUG("GET" + nIndex);
        // Reads the lock images set by Refresh instead of calling IsOpen, so Refresh must have run
        // first; claimed slots are ignored too.
        if(!this.m_ImageLock[nIndex].gameObject.activeSelf && DEF.GET_CASHKNIGHT_COUPON[nIndex].Length < 1) {
            this.m_POPSendGift.Open(nIndex);
        }
    }
    public void OnClick_DownLoad() {
        DEF_UTILITY.GoMarket_Cashknight();
    }
    //---------------------------------------------------------------

    public void Init(page_infomation nPageInfo) {
        this.m_PageInfo = nPageInfo;
        this.m_ImageLock[0] = this.transform.Find("coupon").Find("level_1").Find("lock").GetComponent<Image>();
        this.m_ImageLock[1] = this.transform.Find("coupon").Find("level_2").Find("lock").GetComponent<Image>();
        this.m_ImageLock[2] = this.transform.Find("coupon").Find("level_3").Find("lock").GetComponent<Image>();
        this.m_ImageLock[3] = this.transform.Find("coupon").Find("level_4").Find("lock").GetComponent<Image>();
        this.m_ImageLock[4] = this.transform.Find("coupon").Find("level_5").Find("lock").GetComponent<Image>();

        this.m_ImageButton[0] = this.transform.Find("coupon").Find("level_1").Find("button").GetComponent<Image>();
        this.m_ImageButton[1] = this.transform.Find("coupon").Find("level_2").Find("button").GetComponent<Image>();
        this.m_ImageButton[2] = this.transform.Find("coupon").Find("level_3").Find("button").GetComponent<Image>();
        this.m_ImageButton[3] = this.transform.Find("coupon").Find("level_4").Find("button").GetComponent<Image>();
        this.m_ImageButton[4] = this.transform.Find("coupon").Find("level_5").Find("button").GetComponent<Image>();

        this.m_TextRankingID[0] = this.transform.Find("coupon").Find("level_1").Find("ranking_id").GetComponent<Text>();
        this.m_TextRankingID[1] = this.transform.Find("coupon").Find("level_2").Find("ranking_id").GetComponent<Text>();
        this.m_TextRankingID[2] = this.transform.Find("coupon").Find("level_3").Find("ranking_id").GetComponent<Text>();
        this.m_TextRankingID[3] = this.transform.Find("coupon").Find("level_4").Find("ranking_id").GetComponent<Text>();
        this.m_TextRankingID[4] = this.transform.Find("coupon").Find("level_5").Find("ranking_id").GetComponent<Text>();

        this.m_POPSendGift = this.transform.Find("pop_send_gift_to_cashknight").GetComponent<pop_send_gift_to_cashknight>();
        this.m_POPSendGift.Init(this);
        
        pop_cashknight.REWARD[0] = 10000;
        pop_cashknight.REWARD[1] = 20000;
        pop_cashknight.REWARD[2] = 30000;
        pop_cashknight.REWARD[3] = 30000;
        pop_cashknight.REWARD[4] = 30000;
    }
}
