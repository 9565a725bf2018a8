/*
 * Shows the end-of-battle popup. On a win it shows a clear panel that pays the monster's jewel
 * reward and moves on to the next monster; on a loss it shows a fail panel. Each panel runs a
 * five-second countdown in FixedUpdate, and at zero that panel's button action fires, so a clear
 * leads to the next-monster panel and then to page_field.RefreshMonster. Init must be given the
 * field page before Open.
 */
using UnityEngine;
using UnityEngine.UI;

public class pop_battle_result : MonoBehaviour {

    private bool m_Clear = false;

    private Move m_POPClear = null;
    private Move m_POPFail = null;
    private Move m_POPNextMonster = null;

    private Text m_ClearTime = null;
    private Text m_FailTime = null;
    private Text m_InfoTime = null;
    private Text m_RewardJewel = null;
    private Text m_NextMonsterCoin = null;
    private Text m_NextMonsterLevel = null;

    private SpriteRenderer m_ImageMonster = null;

    private page_field m_PageField = null;

    private float m_Frame = 0.0f;
    private int   m_Timer = 0;

    //---------------- public ---------------------------------

    public void Open(bool nClear) {
        this.m_Clear = nClear;

        this.gameObject.SetActive(true);
        this.m_POPClear.gameObject.SetActive(false);
        this.m_POPFail.gameObject.SetActive(false);
        this.m_POPNextMonster.gameObject.SetActive(false);

        this.m_Frame = 0.0f;
        // Every Open restarts the countdown at 5 seconds, shown on all three panels.
        this.m_Timer = 5;

        this.m_ClearTime.text = this.m_Timer.ToString();
        this.m_FailTime.text = this.m_Timer.ToString();
        this.m_InfoTime.text = this.m_Timer.ToString();

        if(this.m_Clear) {
            // The reward is read for the monster just beaten, before DEF.MONSTER is incremented.
            // The next-monster texts below use the new value, and the level label shows one more
            // than it.
            int tMonsterJewel = DEF_MONSTER.REWARD_RUBY(DEF.MONSTER);
            this.m_RewardJewel.text = tMonsterJewel.ToString();

            DEF.USE_JEWEL(tMonsterJewel);
            DEF.MONSTER += 1;
            DEF.SAVE();

            MyGameCenter.ReportScore("YOUR_LEADERBOARD_ID", DEF.MONSTER);

            this.m_NextMonsterCoin.text = DEF_UTILITY.GetMoneyText(DEF_MONSTER.GOLD(DEF.MONSTER));
            this.m_NextMonsterLevel.text = DEF_UTILITY.FORMAL_LEVEL(DEF.MONSTER + 1);
            // The modulo cycles through the boss sprites; for example, with 4 images, monster 6
            // uses image 2.
            this.m_ImageMonster.sprite = DEF_Sprite.gImageBoss[DEF.MONSTER % DEF_MONSTER.IMAGE_COUNT];

            this.m_POPClear.gameObject.SetActive(true);
            this.m_POPClear.StartMotion();
        } else {
            this.m_POPFail.gameObject.SetActive(true);
            this.m_POPFail.StartMotion();
        }
    }
    public void OnClick_Clear() {
        this.m_POPClear.gameObject.SetActive(false);
        this.m_POPNextMonster.gameObject.SetActive(true);
        this.m_POPNextMonster.StartMotion();

        MyTapjoy.GetInstance().Log("FIELD", "CLEAR_MONSTER" + DEF.MONSTER, DEF.BEST_SWORD.ToString());
    }
    public void OnClick_Fail() {
        this.gameObject.SetActive(false);

        MyTapjoy.GetInstance().Log("FIELD", "CLEAR_FAIL" + DEF.MONSTER, DEF.BEST_SWORD.ToString());
    }
    public void OnClick_InfoOK() {
        this.gameObject.SetActive(false);
        this.m_PageField.RefreshMonster(true);
    }

    //---------------- private ---------------------------------

    public void Init(page_field nPageField) {
        this.m_PageField = nPageField;
        this.m_POPClear = this.transform.Find("clear").GetComponent<Move>();
        this.m_POPFail = this.transform.Find("fail").GetComponent<Move>();
        this.m_POPNextMonster = this.transform.Find("info_next").GetComponent<Move>();
        
        this.m_ClearTime = this.m_POPClear.transform.Find("time").GetComponent<Text>();
        this.m_FailTime = this.m_POPFail.transform.Find("time").GetComponent<Text>();
        this.m_InfoTime = this.m_POPNextMonster.transform.Find("time").GetComponent<Text>();

        this.m_RewardJewel = this.m_POPClear.transform.Find("jewel").GetComponent<Text>();
        this.m_NextMonsterCoin = this.m_POPNextMonster.transform.Find("coin").GetComponent<Text>();
        this.m_NextMonsterLevel = this.m_POPNextMonster.transform.Find("level").GetComponent<Text>();

        this.m_ImageMonster = this.m_POPNextMonster.transform.Find("monster").GetComponent<SpriteRenderer>();        
    }
    void FixedUpdate() {
        // Counts whole seconds while the timer is positive. The accumulator resets to 0 once it
        // passes 1.0, so each count takes slightly more than a second.
        if(this.m_Timer > 0) {
            this.m_Frame += Time.deltaTime;
            if(this.m_Frame > 1.0f) {
                this.m_Frame = 0.0f;

                this.m_Timer -= 1;
                // At zero, the visible panel's button action runs as if clicked. Only the clear
                // branch restarts the timer, giving the next-monster panel its own five seconds.
                // After the fail or next-monster action the timer stays at 0 and counting stops.
                if(this.m_Timer == 0) {
                    if(this.m_POPClear.gameObject.activeSelf) {
                        this.OnClick_Clear();
                        this.m_Frame = 0.0f;
                        this.m_Timer = 5;
                    }
                    else if(this.m_POPFail.gameObject.activeSelf) {
                        this.OnClick_Fail();
                        this.m_ClearTime.text = this.m_Timer.ToString();
                    } else if(this.m_POPNextMonster.gameObject.activeSelf) {
                        this.OnClick_InfoOK();
                    }
                }
            }
        }

        // The labels are written on every step, so each panel shows the current count.
        this.m_ClearTime.text = this.m_Timer.ToString();
        this.m_FailTime.text = this.m_Timer.ToString();
        this.m_InfoTime.text = this.m_Timer.ToString();
    }
}
