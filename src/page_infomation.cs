/*
 * Drives the information screen. Init looks up every UI element by path under the "pop" child and
 * builds the coin effect pool. Open shows the screen and fills it, and FixedUpdate keeps the gold
 * and jewel text, button sprites, mission badge and coin effects current on each tick. The click
 * handlers store a cost and the focused upgrade row in m_NeedGold and m_Focus; OnClick_Upgrade
 * then spends the currency, raises DEF.UPGRADE_LEVEL for that row, saves and calls Refresh. Init
 * must run before Open and before the first tick, since every reference used later is assigned
 * there.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class page_infomation : MonoBehaviour
{
    /// <summary>
    /// Tick counter for the coin-from-box animation. Zero or less means idle;
    /// StartGetCoinEffectFromBox sets it to 1, and MakeGetCoinEffectFromBox advances it until it
    /// resets to 0.
    /// </summary>
    int m_CountGetCoinEffectFromBox;
    RootInit m_Root;
    Move m_POPMotion; // 정보창 바탕의 오브젝트
    Text m_TextCoin; // 골드 텍스트
    Text m_TextJewel; // 보석 텍스트
    SpriteRenderer m_ImageSword;
    Text m_TextSwordName;
    Text m_TextSwordLV;
    /// <summary>
    /// Upgrade burst effects for the sell, fail, success and start rows, in that index order. This
    /// matches the first four slots of the five-slot arrays below, where slot 4 is the cash knight
    /// row.
    /// </summary>
    ParticleSystem[] m_Effect = new ParticleSystem[4];
    Text[] m_TextTitle = new Text[5];
    Text[] m_TextLevel = new Text[5];
    Text[] m_TextNeedCoin = new Text[5];
    Text[] m_TextAbility = new Text[5];
    Text[] m_TextAbilityValue = new Text[5];
    /// <summary>
    /// Shared builder for label text. Each use first clears it with Remove(0, Length), so no label
    /// carries text left over from the one before.
    /// </summary>
    StringBuilder m_TempStr = new StringBuilder();
    Image m_ImageGage;
    Text m_TextMaxSuccessRate;
    Text m_TextMaxStartLevel;
    Image[] m_ImageBuyButton = new Image[5];
    /// <summary>
    /// Upgrade row that the next OnClick_Upgrade raises and whose burst effect it plays; the click
    /// handlers set it.
    /// </summary>
    private DEF_Balance.SORT m_Focus;
    /// <summary>
    /// Cost copied from DEF_Balance by the last click handler; OnClick_Upgrade compares it with
    /// gold or jewels and deducts it.
    /// </summary>
    private BigInteger m_NeedGold;
    /// <summary>
    /// Five half-scale clones of the scene's effect_get_coin_box, fired in turn by
    /// MakeGetCoinEffectFromBox.
    /// </summary>
    private effect_get_coin_box[] m_EffectCoinBox = new effect_get_coin_box[5];

    long tCoin = -1;

    /// <summary>
    /// Shows the screen, fills every label and button sprite, hides leftover burst effects and
    /// refreshes the cash knight popup. When nFromGame is true it also arms the coin-from-box
    /// animation, which then runs over the following ticks.
    /// </summary>
    public void Open(bool nFromGame) {
        MySound.GetInstance().PlayBGM(MySound.BGM.INFOMATION);
        gameObject.SetActive(true);
        Refresh();
        RefreshFocus(DEF_Balance.SORT.SELL_PRICE);
        RefreshUpgradeButton();
        for (int i = 0; i < m_Effect.Length; i++) {
            m_Effect[i].gameObject.SetActive(false);
        }
        m_POPCashKnight.Refresh();
        if(nFromGame == true) {
            StartGetCoinEffectFromBox();
        }
    }

    /// <summary>
    /// Rebuilds the sword, level, ability and cost labels from DEF and DEF_Balance. Call it after
    /// any change to DEF.BEST_SWORD or DEF.UPGRADE_LEVEL so the labels match.
    /// </summary>
    public void Refresh() {
        float nValue = DEF.BEST_SWORD;
        // The gauge treats 30 as full: BEST_SWORD 15 gives a fillAmount of 0.5. nValue is a float,
        // so the division keeps the fraction.
        nValue /= 30f;
        m_ImageGage.fillAmount = nValue;
        m_ImageSword.sprite = DEF_Sprite.gImageSword[DEF.BEST_SWORD];
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("+");
        // Stored levels start at zero, so one is added for display: level 0 shows as +1 here and
        // as LV.1 below.
        m_TempStr.Append(DEF.BEST_SWORD + 1);
        m_TextSwordLV.text = m_TempStr.ToString();
        m_TextSwordName.text = DEF_Language.SWORD_NAME[DEF.BEST_SWORD];
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        m_TempStr.Append(DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.SELL_PRICE] + 1);
        m_TextLevel[0].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        m_TempStr.Append(DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.FAIL_BONUS] + 1);
        m_TextLevel[1].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        m_TempStr.Append(DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.SUCCESS_RATE] + 1);
        m_TextLevel[2].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        m_TempStr.Append(DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.START_LEVEL] + 1);
        m_TextLevel[3].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        // The fifth label reads UPGRADE_LEVEL slot 5 directly rather than through a named SORT
        // value.
        m_TempStr.Append(DEF.UPGRADE_LEVEL[5] + 1);
        m_TextLevel[4].text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("+");
        m_TempStr.Append(DEF_Balance.GET_ABILITY_SELL_PRICE());
        m_TempStr.Append("%");
        m_TextTitle[0].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("+");
        m_TempStr.Append(DEF_Balance.GET_ABILITY_FAIL_BONUS());
        m_TempStr.Append("%");
        m_TextTitle[1].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("+");
        int nRate = DEF_Balance.GET_ABILITY_SUCCESS_RATE();
        // The rate is held in hundredths of a percent and shown with one decimal. For 1234, 1234 /
        // 100 gives 12 and (1234 % 100) / 10 gives 3, so the label reads "+12.3%". The last digit
        // is dropped, not rounded.
        m_TempStr.Append(nRate / 100);
        m_TempStr.Append(".");
        m_TempStr.Append((nRate % 100) / 10);
        m_TempStr.Append("%");
        m_TextTitle[2].text = m_TempStr.ToString();
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        m_TempStr.Append(DEF_Balance.GET_ABILITY_START_LEVEL() + 1);
        m_TextTitle[3].text = m_TempStr.ToString();

        m_TextTitle[4].text = DEF_Language.ABILITY_TITLE[4];
        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(DEF_UTILITY.ShortString(DEF_HERO.ATTACK.ToString()));
        m_TextAbilityValue[4].text = m_TempStr.ToString();

        m_TextNeedCoin[0].text = DEF.GetMoneyText(DEF_Balance.UPGRADE_GOLD_SELL_PRICE());
        m_TextNeedCoin[1].text = DEF.GetMoneyText(DEF_Balance.UPGRADE_GOLD_FAIL_BONUS());
        // When the cost equals the value compared here, the max label replaces the cost text.
        // OnClick_SuccessRate checks that label to refuse further upgrades.
        if (DEF_Balance.UPGRADE_GOLD_SUCCESS_RATE() == 9999999999999999999ul) {
            m_TextMaxSuccessRate.gameObject.SetActive(true);
            m_TextNeedCoin[2].gameObject.SetActive(false);
        }
        else {
            m_TextMaxSuccessRate.gameObject.SetActive(false);
            m_TextNeedCoin[2].gameObject.SetActive(true);
            m_TextNeedCoin[2].text = DEF.GetMoneyText(DEF_Balance.UPGRADE_GOLD_SUCCESS_RATE());
        }

        // The start level row gets the same max handling; its cost is paid in jewels.
        if (DEF_Balance.UPGRADE_RUBY_START_LEVEL() == 9999999999999999999ul) {
            m_TextMaxStartLevel.gameObject.SetActive(true);
            m_TextNeedCoin[3].gameObject.SetActive(false);
        }
        else {
            m_TextMaxStartLevel.gameObject.SetActive(false);
            m_TextNeedCoin[3].gameObject.SetActive(true);
            m_TextNeedCoin[3].text = DEF.GetMoneyText(DEF_Balance.UPGRADE_RUBY_START_LEVEL());
        }
    }

    /// <summary>
    /// Stores this row's cost and focus, then attempts the gold upgrade through OnClick_Upgrade.
    /// </summary>
    public void OnClick_SellPrice() {
        m_NeedGold = DEF_Balance.UPGRADE_GOLD_SELL_PRICE();
        m_Focus = DEF_Balance.SORT.SELL_PRICE;
        if (m_Focus == DEF_Balance.SORT.SELL_PRICE) {
            OnClick_Upgrade(false);
        }
        else RefreshFocus(DEF_Balance.SORT.SELL_PRICE);
    }

    public void OnClick_FailBonus() {
        m_NeedGold = DEF_Balance.UPGRADE_GOLD_FAIL_BONUS();
        m_Focus = DEF_Balance.SORT.FAIL_BONUS;
        if (m_Focus == DEF_Balance.SORT.FAIL_BONUS) {
            OnClick_Upgrade(false);
        }
        else RefreshFocus(DEF_Balance.SORT.FAIL_BONUS);
    }

    public void OnClick_SuccessRate() {
        // Refresh activates the max label once the row is capped. In that case the click does
        // nothing, not even the touch sound.
        if (m_TextMaxSuccessRate.gameObject.activeSelf) {
            return;
        }
        MySound.GetInstance().Play("touch");
        m_NeedGold = DEF_Balance.UPGRADE_GOLD_SUCCESS_RATE();
        m_Focus = DEF_Balance.SORT.SUCCESS_RATE;
        if (m_Focus == DEF_Balance.SORT.SUCCESS_RATE) {
            OnClick_Upgrade(false);
        }
        else RefreshFocus(DEF_Balance.SORT.SUCCESS_RATE);
    }

    public void OnClick_StartLevel() {
        if (m_TextMaxStartLevel.gameObject.activeSelf) {
            return;
        }
        MySound.GetInstance().Play("touch");
        // Start level is paid in jewels, so OnClick_Upgrade is called with true.
        m_NeedGold = DEF_Balance.UPGRADE_RUBY_START_LEVEL();
        m_Focus = DEF_Balance.SORT.START_LEVEL;
        if (m_Focus == DEF_Balance.SORT.START_LEVEL) {
            OnClick_Upgrade(true);
        }
        else RefreshFocus(DEF_Balance.SORT.START_LEVEL);
    }

    /// <summary>
    /// Opens the cash knight popup and moves the focus to the attack row. No currency is spent
    /// here.
    /// </summary>
    public void OnClick_Cashknight()
    {
        m_POPCashKnight.gameObject.SetActive(true);
        RefreshFocus((DEF_Balance.SORT.ATTACK));
    }

    /// <summary>
    /// Spends m_NeedGold for the row in m_Focus, from jewels when nCash is true and from gold
    /// otherwise. If the balance is short, an alert opens and nothing changes. Otherwise the level
    /// is raised and saved, the row's burst effect plays and the labels refresh. m_Focus must index
    /// one of the four effects in m_Effect.
    /// </summary>
    public void OnClick_Upgrade(bool nCash) {
        MySound.GetInstance().Play("touch");
        if(nCash == true) {
            if (DEF.JEWEL < m_NeedGold) {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
                return;
            }
            DEF.USE_JEWEL(-m_NeedGold);
        }
        else {
            if (DEF.GOLD < m_NeedGold) {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_COIN));
                return;
            }
            DEF.USE_GOLD(-m_NeedGold);
        }

        DEF.UPGRADE_LEVEL[(int)m_Focus]++;
        DEF.SAVE();
        // The effect object is reactivated before Play because FixedUpdate deactivates stopped
        // effects.
        m_Effect[(int)m_Focus].gameObject.SetActive(true);
        m_Effect[(int)m_Focus].Play();
        Refresh();
        RefreshFocus(m_Focus);
    }

    public void OnClick_Start() {
        m_Root.MovePageGame();
    }

    /// <summary>
    /// Only arms the animation; MakeGetCoinEffectFromBox spawns the effects tick by tick.
    /// </summary>
    public void StartGetCoinEffectFromBox() {
        m_CountGetCoinEffectFromBox = 1;
    }

    /// <summary>
    /// Counts ticks from 2 upward and fires clone count / 10. Counts 2 to 9 use clone 0, counts 10
    /// to 19 use clone 1, and so on up to clone 4 at counts 40 to 49. At count 50 the index reaches
    /// the pool size of 5, so the counter returns to 0 and the run ends after 48 ticks. Make is
    /// called on the current clone on every tick of its window.
    /// </summary>
    void MakeGetCoinEffectFromBox() {
        if(m_CountGetCoinEffectFromBox <= 0) {
            return;
        }
        m_CountGetCoinEffectFromBox++;
        int nCountToCompare = m_CountGetCoinEffectFromBox / 10;
        if(nCountToCompare < m_EffectCoinBox.Length) {
            m_EffectCoinBox[nCountToCompare].Make();
        }
        else {
            m_CountGetCoinEffectFromBox = 0;
        }
    }

    pop_mission m_POPMission;
    Image m_ImageMisson;
    Text m_TextMissionCount;

    public void OnClick_OpenMissionPOP() {
        m_POPMission.Open();
    }

    pop_cashknight m_POPCashKnight;
    pop_setting m_POPSetting;

    public void OnClick_Setting() {
        m_POPSetting.Open();
    }

    /// <summary>
    /// Resolves every child by a fixed name path, so renaming or moving a child in the scene makes
    /// Find return null and the chained GetComponent throw. Also initialises the mission, cash
    /// knight and setting popups and hands this page to the cash knight popup.
    /// </summary>
    public void Init(RootInit nRoot)
    {
        m_Root = nRoot;
        m_TextCoin = transform.Find("pop").Find("coin").GetComponent<Text>();
        m_TextJewel = transform.Find("pop").Find("jewel").GetComponent<Text>();
        m_POPMotion = transform.Find("pop").GetComponent<Move>();
        m_ImageSword = transform.Find("pop").Find("icon_sword").GetComponent<SpriteRenderer>();
        m_TextSwordName = transform.Find("pop").Find("text_name").GetComponent<Text>();
        m_TextSwordLV = transform.Find("pop").Find("text_level").GetComponent<Text>();
        m_Effect[0] = transform.Find("pop").Find("upgrade_list").Find("sell").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_Effect[1] = transform.Find("pop").Find("upgrade_list").Find("fail").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_Effect[2] = transform.Find("pop").Find("upgrade_list").Find("success").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_Effect[3] = transform.Find("pop").Find("upgrade_list").Find("start").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_TextLevel[0] = transform.Find("pop").Find("upgrade_list").Find("sell").Find("pop").Find("level").GetComponent<Text>();
        m_TextLevel[1] = transform.Find("pop").Find("upgrade_list").Find("fail").Find("pop").Find("level").GetComponent<Text>();
        m_TextLevel[2] = transform.Find("pop").Find("upgrade_list").Find("success").Find("pop").Find("level").GetComponent<Text>();
        m_TextLevel[3] = transform.Find("pop").Find("upgrade_list").Find("start").Find("pop").Find("level").GetComponent<Text>();
        m_TextLevel[4] = transform.Find("pop").Find("upgrade_list").Find("cashknight").Find("level").GetComponent<Text>();
       
        m_TextNeedCoin[0] = transform.Find("pop").Find("upgrade_list").Find("sell").Find("pop").Find("coin").GetComponent<Text>();
        m_TextNeedCoin[1] = transform.Find("pop").Find("upgrade_list").Find("fail").Find("pop").Find("coin").GetComponent<Text>();
        m_TextNeedCoin[2] = transform.Find("pop").Find("upgrade_list").Find("success").Find("pop").Find("coin").GetComponent<Text>();
        m_TextNeedCoin[3] = transform.Find("pop").Find("upgrade_list").Find("start").Find("pop").Find("coin").GetComponent<Text>();
        m_TextMaxSuccessRate = transform.Find("pop").Find("upgrade_list").Find("success").Find("pop").Find("max").GetComponent<Text>();
        m_TextMaxStartLevel = transform.Find("pop").Find("upgrade_list").Find("start").Find("pop").Find("max").GetComponent<Text>();

        m_TextTitle[0] = transform.Find("pop").Find("upgrade_list").Find("sell").Find("pop").Find("title").GetComponent<Text>();
        m_TextTitle[1] = transform.Find("pop").Find("upgrade_list").Find("fail").Find("pop").Find("title").GetComponent<Text>();
        m_TextTitle[2] = transform.Find("pop").Find("upgrade_list").Find("success").Find("pop").Find("title").GetComponent<Text>();
        m_TextTitle[3] = transform.Find("pop").Find("upgrade_list").Find("start").Find("pop").Find("title").GetComponent<Text>();
        m_TextTitle[4] = transform.Find("pop").Find("upgrade_list").Find("cashknight").Find("title").GetComponent<Text>();

        m_ImageBuyButton[0] = transform.Find("pop").Find("upgrade_list").Find("sell").Find("pop").Find("button_buy").Find("image").GetComponent<Image>();
        m_ImageBuyButton[1] = transform.Find("pop").Find("upgrade_list").Find("fail").Find("pop").Find("button_buy").Find("image").GetComponent<Image>();
        m_ImageBuyButton[2] = transform.Find("pop").Find("upgrade_list").Find("success").Find("pop").Find("button_buy").Find("image").GetComponent<Image>();
        m_ImageBuyButton[3] = transform.Find("pop").Find("upgrade_list").Find("start").Find("pop").Find("button_buy").Find("image").GetComponent<Image>();

        m_TextAbility[0] = transform.Find("pop").Find("ability").Find("text_effect_1").GetComponent<Text>();
        m_TextAbility[1] = transform.Find("pop").Find("ability").Find("text_effect_2").GetComponent<Text>();
        m_TextAbility[2] = transform.Find("pop").Find("ability").Find("text_effect_3").GetComponent<Text>();
        m_TextAbility[3] = transform.Find("pop").Find("ability").Find("text_effect_4").GetComponent<Text>();
        m_TextAbility[4] = transform.Find("pop").Find("ability").Find("text_effect_5").GetComponent<Text>();

        m_TextAbilityValue[0] = m_TextAbility[0].transform.Find("value").GetComponent<Text>();
        m_TextAbilityValue[1] = m_TextAbility[1].transform.Find("value").GetComponent<Text>();
        m_TextAbilityValue[2] = m_TextAbility[2].transform.Find("value").GetComponent<Text>();
        m_TextAbilityValue[3] = m_TextAbility[3].transform.Find("value").GetComponent<Text>();
        m_TextAbilityValue[4] = m_TextAbility[4].transform.Find("value").GetComponent<Text>();

        // The scene object serves only as a template. Five clones are made under the same parent,
        // scaled to half size, hidden and initialised, and then the template itself is hidden.
        effect_get_coin_box nOriginal = transform.Find("pop").Find("effect_get_coin_box").GetComponent<effect_get_coin_box>();
        for (int i = 0; i < m_EffectCoinBox.Length; i++) {
            m_EffectCoinBox[i] = Object.Instantiate(nOriginal, nOriginal.transform.parent);
            m_EffectCoinBox[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            m_EffectCoinBox[i].gameObject.SetActive(false);
            m_EffectCoinBox[i].Init();
        }
        nOriginal.gameObject.SetActive(false);
        m_ImageGage = transform.Find("pop").Find("gage").GetComponent<Image>();
        m_POPMission = transform.Find("pop_mission").GetComponent<pop_mission>();
        m_POPMission.Init();
        m_ImageMisson = transform.Find("pop").Find("gold_box").Find("count").GetComponent<Image>();
        m_TextMissionCount = m_ImageMisson.transform.Find("text").GetComponent<Text>();

        // Hides burst effects that are not playing, so they stay invisible until OnClick_Upgrade
        // starts one.
        for (int i = 0; i < m_Effect.Length; i++) {
            if (m_Effect[i].isStopped) {
                m_Effect[i].gameObject.SetActive(false);
            }
        }
        m_POPCashKnight = transform.Find("pop").Find("pop_cashknight").GetComponent<pop_cashknight>();
        m_POPCashKnight.Init(this);
        m_POPSetting = transform.Find("pop").Find("pop_setting").GetComponent<pop_setting>();
        m_POPSetting.Init();
    }

    /// <summary>
    /// Only records the focused row; nothing on screen changes here.
    /// </summary>
    private void RefreshFocus(DEF_Balance.SORT nSort) {
        m_Focus = nSort;
    }

    void FixedUpdate() {
        // 1초에 약 50번 실행 됨.
        // 뭔가 갱신이 필요한 경우 여기서 작업
        m_TextCoin.text = DEF.GetMoneyText(DEF.GOLD);
        m_TextJewel.text = DEF.GetMoneyText(DEF.JEWEL);

        // Button sprites are recomputed on every tick, so they follow gold and jewel changes made
        // anywhere.
        RefreshUpgradeButton();
        // Effects that finished since the last tick are hidden here, so each one disappears one
        // tick after it ends.
        for (int i = 0; i < m_Effect.Length; i++) {
            if (m_Effect[i].isStopped) {
                m_Effect[i].gameObject.SetActive(false);
            }
        }

        UpdateCheckMission();
        MakeGetCoinEffectFromBox();
    }

    /// <summary>
    /// Counts missions ready to claim and shows that number on the gold box badge. The stop and
    /// fail missions add one each once their count reaches the limit for their level. The sword
    /// mission adds one for each sword level from MISSION_SWORD up to BEST_SWORD, so MISSION_SWORD
    /// 5 and BEST_SWORD 7 add 3.
    /// </summary>
    void UpdateCheckMission() {
        int nCountResult = 0;
        int nOverCount;

        nOverCount = DEF_Balance.STOP_MISSON_MAX_COUT(DEF.MISSION_STOP_LEVEL);
        if (DEF.MISSION_STOP_COUNT >= nOverCount) {
            nCountResult++;
        }

        nOverCount = DEF_Balance.FAIL_MISSON_MAX_COUT(DEF.MISSION_FAIL_LEVEL);
        if (DEF.MISSION_FAIL_COUNT >= nOverCount) {
            nCountResult++;
        }

        if (DEF.MISSION_SWORD <= DEF.BEST_SWORD) {
            nCountResult += (DEF.BEST_SWORD - DEF.MISSION_SWORD) + 1;
        }

        if (nCountResult > 0) {
            // SetActive is called only when the badge state changes, since this runs on every
            // tick.
            if(m_ImageMisson.gameObject.activeSelf == false) {
                m_ImageMisson.gameObject.SetActive(true);
            }
            m_TextMissionCount.text = nCountResult.ToString();
        }
        else {
            if (m_ImageMisson.gameObject.activeSelf == true) {
                m_ImageMisson.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the ON sprite when the balance covers the cost. The success and start rows also need
    /// their level to be below the DEF_Balance maximum, while the sell and fail rows have no level
    /// check here.
    /// </summary>
    void RefreshUpgradeButton() {
        if (DEF.GOLD >= DEF_Balance.UPGRADE_GOLD_SELL_PRICE()) {
            m_ImageBuyButton[0].sprite = DEF_Sprite.gButtonON;
        }
        else {
            m_ImageBuyButton[0].sprite = DEF_Sprite.gButtonOFF;
        }
        if (DEF.GOLD >= DEF_Balance.UPGRADE_GOLD_FAIL_BONUS()) {
            m_ImageBuyButton[1].sprite = DEF_Sprite.gButtonON;
        }
        else {
            m_ImageBuyButton[1].sprite = DEF_Sprite.gButtonOFF;
        }
        if (DEF.GOLD >= DEF_Balance.UPGRADE_GOLD_SUCCESS_RATE() && DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.SUCCESS_RATE] < DEF_Balance.MAX_LEVEL_SUCCESS_RATE) {
            m_ImageBuyButton[2].sprite = DEF_Sprite.gButtonON;
        }
        else {
            m_ImageBuyButton[2].sprite = DEF_Sprite.gButtonOFF;
        }
        if (DEF.JEWEL >= DEF_Balance.UPGRADE_RUBY_START_LEVEL() && DEF.UPGRADE_LEVEL[(int)DEF_Balance.SORT.START_LEVEL] < DEF_Balance.MAX_LEVEL_START_LEVEL) {
            m_ImageBuyButton[3].sprite = DEF_Sprite.gButtonON;
        }
        else {
            m_ImageBuyButton[3].sprite = DEF_Sprite.gButtonOFF;
        }
    }

    private Color m_ColorWhite = new Color(255F, 255F, 255F, 1F);
    private Color m_ColorGray = new Color(80F / 255F, 80F / 255F, 80F / 255F, 1F);
}
