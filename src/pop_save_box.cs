/*
 * Runs the stored gold box popup: it shows the amount held in DEF.SAVE_GOLD, pays it out, offers
 * an ad-based fivefold payout and sells level upgrades for jewels. The static gDoubleReward flag
 * links the ad request to FixedUpdate, which polls the flag every physics step. When the flag is
 * set, FixedUpdate multiplies the stored gold and collapses the buttons to the single collect
 * button. Open restores the two-button layout each time, and Init must run before Open.
 */
using UnityEngine;

using UnityEngine.UI;

public class pop_save_box : MonoBehaviour
{
    private page_field m_PageField;
    private icon_gold_save_box m_IconGoldSave;
    private Text m_TextGetCoin;

    private Move m_POPMotion;
    private Move m_POPUpgrade;

    /// <summary>
    /// Upgrade price captured in Open and reused by OnClick_Upgrade_Confirm, so a confirm charges
    /// the price that was shown when the popup opened.
    /// </summary>
    private long m_NeedUpgradeCash;
    private Text m_TextUpgradeCash;
    private Text m_TextLevel;
    private Text m_UpgradeCash;

    private Vector3 m_TempVec;

    private Image m_ButtonClose;
    private Image m_Button;
    private Image m_ButtonDouble;

    /// <summary>
    /// This class only ever clears the flag. When FixedUpdate finds it true, it applies the
    /// fivefold bonus once and clears it again.
    /// </summary>
    public static bool gDoubleReward = false;

    public void Open()
    {
        gameObject.SetActive(true);
        m_POPMotion.StartMotion();
        m_IconGoldSave.Refresh();
        m_NeedUpgradeCash = DEF_HERO.GOLD_BOX_UPGRADE_CASH;
        m_TextLevel.text = DEF_UTILITY.FORMAL_LEVEL((int)DEF.LEVEL_SAVE_GOLD + 1);
        m_TextGetCoin.text = DEF_UTILITY.GetMoneyText(DEF.SAVE_GOLD);
        m_TextUpgradeCash.text = DEF_UTILITY.GetMoneyText(m_NeedUpgradeCash);
        m_UpgradeCash.text = DEF_UTILITY.GetMoneyText(m_NeedUpgradeCash);

        m_ButtonClose.gameObject.SetActive(true);
        m_Button.gameObject.SetActive(true);
        m_ButtonDouble.gameObject.SetActive(true);
        // Puts the collect and x5 buttons side by side at x -105 and 105, undoing the centred
        // single-button layout that FixedUpdate leaves after a doubled reward.
        m_TempVec = m_Button.transform.localPosition;
        m_TempVec.x = -105f;
        m_Button.transform.localPosition = m_TempVec;
        m_TempVec = m_ButtonDouble.transform.localPosition;
        m_TempVec.x = 105f;
        m_ButtonDouble.transform.localPosition = m_TempVec;
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
    public void OnClick_Get()
    {
        // USE_GOLD must receive SAVE_GOLD before it is zeroed; the box is then emptied and the
        // state saved.
        DEF.USE_GOLD(DEF.SAVE_GOLD);
        DEF.SAVE_GOLD = 0;
        DEF.SAVE();

        OnClick_Close();
        m_PageField.RefreshGoldSaveBox();
        m_PageField.StartGetCoinEffectFromBox();
    }
    public void OnClick_GetDouble()
    {
        // Cleared before the ad is shown, so a leftover true value cannot multiply the gold.
        gDoubleReward = false;
        MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.REWARD_DOUBLE);
    }
    public void OnClick_Upgrade()
    {
        m_POPUpgrade.gameObject.SetActive(true);
        m_POPUpgrade.StartMotion();
    }
    public void OnClick_Close_Upgrade()
    {
        m_POPUpgrade.gameObject.SetActive(false);
    }
    public void OnClick_Upgrade_Confirm()
    {
        // Only a price strictly above the jewel balance is refused; a balance equal to the price
        // is enough.
        if (m_NeedUpgradeCash > DEF.JEWEL)
        {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
            return;
        }
        else
        {
            OnClick_Close();
            OnClick_Close_Upgrade();
            DEF.USE_JEWEL(-m_NeedUpgradeCash);

            DEF.LEVEL_SAVE_GOLD++;
            DEF.SAVE();

            m_PageField.RefreshGoldSaveBox();
        }
    }

    public void Init(page_field nPageField)
    {
        m_PageField = nPageField;
        m_IconGoldSave = transform.Find("icon_gold_save_box").GetComponent<icon_gold_save_box>();
        m_IconGoldSave.Init();
        m_TextLevel = m_IconGoldSave.transform.Find("button_upgrade").Find("level").GetComponent<Text>();
        m_UpgradeCash = m_IconGoldSave.transform.Find("button_upgrade").Find("cash").GetComponent<Text>();
        m_POPMotion = transform.Find("pop").GetComponent<Move>();
        m_POPUpgrade = transform.Find("pop_upgrade").GetComponent<Move>();
        m_TextGetCoin = m_POPMotion.transform.Find("coin").GetComponent<Text>();
        m_TextUpgradeCash = m_POPUpgrade.transform.Find("pop").Find("cash").GetComponent<Text>();
        m_ButtonClose = m_POPMotion.transform.Find("button_close").GetComponent<Image>();
        m_Button = m_POPMotion.transform.Find("button").GetComponent<Image>();
        m_ButtonDouble = m_POPMotion.transform.Find("buttonx5").GetComponent<Image>();
    }

    void FixedUpdate()
    {
        m_IconGoldSave.Refresh();
        m_TextGetCoin.text = DEF_UTILITY.GetMoneyText(DEF.SAVE_GOLD);

        if (gDoubleReward)
        {
            gDoubleReward = false;
            // For example, 1200 stored becomes 6000. The collect button is then centred and the
            // close and x5 buttons are hidden, leaving collect as the only choice.
            DEF.SAVE_GOLD *= 5L;
            m_TextGetCoin.text = DEF_UTILITY.GetMoneyText(DEF.SAVE_GOLD);

            m_TempVec = m_Button.transform.localPosition;
            m_TempVec.x = 0f;
            m_Button.transform.localPosition = m_TempVec;

            m_ButtonClose.gameObject.SetActive(false);
            m_ButtonDouble.gameObject.SetActive(false);
        }
    }
}
