/*
 * Shows one emblem tier in one of two panels and applies its actions: opening a locked tier,
 * merging copies into the next tier, and enhancing an opened tier for a stone cost. Refresh reads
 * the tier's plus level and count, and picks the open panel when the plus level is below zero,
 * otherwise the upgrade panel. Enhancing starts m_EffectTimer, which FixedUpdate advances through
 * a flash and then either a success effect or a shake. While it runs, closing, merging and
 * enhancing are ignored. A merge fills a result panel whose close starts an effect on the parent's
 * next-tier item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using ScottGarland;

public class pop_emble_upgrade : MonoBehaviour
{
    /// <summary>
    /// Outcome of the last enhance roll, read by FixedUpdate when the flash ends.
    /// </summary>
    private bool m_Success;
    /// <summary>
    /// Zero when idle. It is set to 1 to start the enhance effect and counted up in each
    /// FixedUpdate until the effect ends.
    /// </summary>
    private int m_EffectTimer;

    /// <summary>
    /// Stone cost and success chance of the current tier, cached by Refresh and used by
    /// OnClick_Enchance.
    /// </summary>
    private int m_NeedStone;
    private int m_Percent;
    private int m_Index;
    private int m_Plus;
    private int m_Count;

    private pop_emblem m_POPEmblem;

    private Move m_POPOpen;
    private Move m_POPUpgrade;
    private Move m_POPChangeConfirm;

    private Image m_OpenIcon;
    private Image m_OpenButton;
    private Text m_TextOpenCount;
    private Text m_TextOpenLevel;
    private Text m_TextUpgradeLevel;
    private Text m_TextUpgradePlus;
    private Text m_TextUpgradeCount;
    private Image m_UpgradeIcon;
    private Move m_UpgradeBack;
    private Image m_UpgradeImageEffect;
    private Image m_ButtonUpgrade;
    private Text m_TextUpgradeStone;
    private Text m_TextUpgradeSuccess;

    private ParticleSystem m_EffectUpgrade;

    private Image m_ResultIcon;
    private Text m_ResultLevel;
    private Text m_ResultCount;
    private Text m_ResultButtonTitle;

    /// <summary>
    /// Reused builder for label text, cleared before each use.
    /// </summary>
    private StringBuilder m_TempStr = new StringBuilder();
    private Vector3 m_TempVec;


    //------------------------------------------------------------------------------
    public void Open(int nIndex)
    {
        m_Index = nIndex;

        m_Success = false;
        m_EffectTimer = 0;
        
        // Sets the flash overlay's alpha to zero, clearing anything left from an earlier effect.
        DEF_UTILITY.SetImageColor(m_UpgradeImageEffect, 255, 255, 255, 0);

        m_EffectUpgrade.gameObject.SetActive(false);

        gameObject.SetActive(true);

        Refresh();

        // Only the panel that Refresh turned on plays its entry motion.
        if (m_POPOpen.gameObject.activeSelf)
        {
            m_POPOpen.StartMotion();
        }

        if (m_POPUpgrade.gameObject.activeSelf)
        {
            m_POPUpgrade.StartMotion();
        }
    }

    //------------------------------------------------------------------------------
    public void OnClick_Close()
    {
        if (m_EffectTimer > 0) return;

        gameObject.SetActive(false);
    }

    //------------------------------------------------------------------------------
    private void Refresh()
    {
        m_Plus = DEF_Emblem.EMBLEM_PLUS(m_Index);
        m_Count = DEF_Emblem.EMBLEM_COUNT(m_Index);

        m_POPOpen.gameObject.SetActive(false);
        m_POPUpgrade.gameObject.SetActive(false);
        m_POPChangeConfirm.gameObject.SetActive(false);

        // A negative plus level marks a tier that is not yet opened. Opening it needs 5 copies.
        if (m_Plus < 0)
        {
            m_POPOpen.gameObject.SetActive(true);

            m_OpenIcon.sprite = null;
            m_OpenIcon.sprite = DEF_Sprite.gImageEmblem[m_Index];
            m_OpenIcon.SetNativeSize();

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("LV.");
            // Labels are one-based, so index 0 shows as LV.1.
            m_TempStr.Append(m_Index + 1);
            m_TextOpenLevel.text = m_TempStr.ToString();

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("( ");

            // The count shows red below 5 copies and gold at 5 or more; for example, "( 3 / 5 )"
            // appears in red.
            if (m_Count < 5)
            {
                m_TempStr.Append("<color=#FF0000>");
            }
            else
            {
                m_TempStr.Append("<color=#FFDD00>");
            }

            m_TempStr.Append( m_Count);
            m_TempStr.Append("</color> / 5 )");
            m_TextOpenCount.text = m_TempStr.ToString();

            if (m_Count < 5)
            {
                // Dims the open button to alpha 50 while fewer than 5 copies are held.
                DEF_UTILITY.SetImageColor(m_OpenButton, 255, 255, 255, 50);
            }
            else
            {
                DEF_UTILITY.SetImageColor(m_OpenButton, 255, 255, 255, 255);
            }
        }
        else
        {
            m_POPUpgrade.gameObject.SetActive(true);

            m_UpgradeIcon.sprite = null;
            m_UpgradeIcon.sprite = DEF_Sprite.gImageEmblem[m_Index];
            m_UpgradeIcon.SetNativeSize();

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("LV.");
            m_TempStr.Append(m_Index + 1);
            m_TextUpgradeLevel.text = m_TempStr.ToString();

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("+");
            m_TempStr.Append(DEF_Emblem.EMBLEM_PLUS(m_Index));
            m_TextUpgradePlus.text = m_TempStr.ToString();

            m_TempStr.Remove(0, m_TempStr.Length);

            if (m_Count < 5)
            {
                m_TempStr.Append("( <color=#FF0000>");
            }
            else
            {
                m_TempStr.Append("( <color=#FFDD00>");
            }
            m_TempStr.Append(DEF_Emblem.EMBLEM_COUNT(m_Index));
            m_TempStr.Append("</color> / 5 )");

            m_TextUpgradeCount.text = m_TempStr.ToString();

            m_NeedStone = DEF_Emblem.ENHANCE_NEEDSTONE(m_Index);
            m_TextUpgradeStone.text = DEF_UTILITY.GetMoneyText(m_NeedStone);

            m_Percent = DEF_Emblem.ENHANCE_PERCENT(m_Index);

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("SUCCESS : ");
            m_TempStr.Append(m_Percent);
            m_TempStr.Append("%");
            m_TextUpgradeSuccess.text = m_TempStr.ToString();

            // For index 9, the m_ButtonUpgrade image is tinted dark grey instead of white.
            if (m_Index == 9)
            {
                DEF_UTILITY.SetImageColor(m_ButtonUpgrade, 50, 50, 50, 255);
            }
            else
            {
                DEF_UTILITY.SetImageColor(m_ButtonUpgrade, 255, 255, 255, 255);
            }
        }

    }

    //------------------------------------------------------------------------------
    public void OnClick_Open()
    {
        // Index 9 cannot be opened here, and fewer than 5 copies also leave the tier locked.
        if (m_Index == 9) return;

        if (m_Count < 5) return;

        // Spends 5 copies, calls EMBLEM_PLUS_UP and saves before closing, so the parent's Refresh
        // reads the stored state.
        DEF_Emblem.EMBLEM_USE_COUNT(m_Index, -5);
        DEF_Emblem.EMBLEM_PLUS_UP(m_Index);
        DEF.SAVE();

        // Does nothing while an enhance effect is running, which leaves this popup open.
        OnClick_Close();

        m_POPEmblem.Refresh();
        m_POPEmblem.StartEffectOpen(m_Index);
    }

    //------------------------------------------------------------------------------
    public void OnClick_Upgrade()
    {
        if (m_EffectTimer > 0) return;

        // The top tier (index 9) has no next tier to merge into.
        if (m_Index == 9) return;

        if (m_Count < 5) return;

        // Merges every full set of 5. With 13 copies, nCount is 2, so 10 copies are spent, 2 are
        // added to the next tier and 3 remain.
        int nCount = DEF_Emblem.EMBLEM_COUNT(m_Index) / 5;

        DEF_Emblem.EMBLEM_USE_COUNT(m_Index, -5 * nCount);
        DEF_Emblem.EMBLEM_USE_COUNT(m_Index + 1, nCount);

        DEF.SAVE();

        m_POPEmblem.Refresh();
        // Both refreshes run after the save, so the counts shown match the stored ones.
        Refresh();

        m_POPChangeConfirm.gameObject.SetActive(true);
        m_POPChangeConfirm.StartMotion();

        m_ResultIcon.sprite = null;
        m_ResultIcon.sprite = DEF_Sprite.gImageEmblem[m_Index + 1];
        m_ResultIcon.SetNativeSize();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append("LV.");
        // m_Index + 2 is the next tier's one-based level; for example, index 2 merges into LV.4.
        m_TempStr.Append(m_Index + 2);
        m_ResultLevel.text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(nCount);
        m_ResultCount.text = m_TempStr.ToString();

        m_TempStr.Remove(0, m_TempStr.Length);
        m_TempStr.Append(DEF_Language.GetRealtime(DEF_Language.REALTIME.WORD_ACQUIRE));
        m_TempStr.Append(" <color=#FFDD00>(");
        m_TempStr.Append(nCount);
        m_TempStr.Append(")</color>");
        m_ResultButtonTitle.text = m_TempStr.ToString();
    }

    //------------------------------------------------------------------------------
    public void OnClick_Enchance()
    {
        if (m_EffectTimer > 0) return;

        // Checked before any state changes, so a short balance only raises the alert.
        if (DEF.STONE < m_NeedStone)
        {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_STONE));
            return;
        }

        m_Success = false;
        m_EffectTimer = 0;

        DEF_UTILITY.SetImageColor(m_UpgradeImageEffect, 255, 255, 255, 0);

        DEF.USE_STONE(-m_NeedStone);

        // Range(0, 100) yields 0 to 99, so a 30 percent chance succeeds on 0 to 29. The stones are
        // spent either way.
        if (Random.Range(0, 100) < m_Percent)
        {
            m_Success = true;
            // Both outcomes set the timer to 1, which starts the effect in FixedUpdate. On success
            // the plus level rises at once, but the panel shows it only after the flash.
            m_EffectTimer = 1;

            DEF_Emblem.EMBLEM_PLUS_UP(m_Index);
        }
        else
        {
            m_Success = false;
            m_EffectTimer = 1;
        }

        DEF.SAVE();
    }

    //------------------------------------------------------------------------------
    public void OnClick_CloseResult()
    {
        gameObject.SetActive(false);

        m_POPChangeConfirm.gameObject.SetActive(false);
        // Plays the get effect on the parent's next-tier item, which is the tier the merge added
        // to.
        m_POPEmblem.StartEffectGet(m_Index+1);
    }

    //------------------------------------------------------------------------------
    public void Init(pop_emblem nPOPEmblem)
    {
        m_POPEmblem = nPOPEmblem;

        // Init must run before Open, as pop_emblem arranges, because every panel and label used
        // elsewhere is looked up here by child name.
        m_POPOpen = transform.Find("pop_open").GetComponent<Move>();
        m_POPUpgrade = transform.Find("pop_upgrade").GetComponent<Move>();
        m_POPChangeConfirm= transform.Find("pop_change_confirm").GetComponent<Move>();

        m_OpenIcon = m_POPOpen.transform.Find("icon").Find("image").GetComponent<Image>();
        m_TextOpenLevel = m_POPOpen.transform.Find("level").GetComponent<Text>();
        m_OpenButton = m_POPOpen.transform.Find("button").GetComponent<Image>();
        m_TextOpenCount = m_OpenButton.transform.Find("count").GetComponent<Text>();

        m_TextUpgradeLevel = m_POPUpgrade.transform.Find("level").GetComponent<Text>();
        m_TextUpgradePlus = m_POPUpgrade.transform.Find("back").Find("plus").GetComponent<Text>();
        m_UpgradeIcon = m_POPUpgrade.transform.Find("back").Find("icon").GetComponent<Image>();
        m_UpgradeBack = m_POPUpgrade.transform.Find("back").GetComponent<Move>();
        m_UpgradeImageEffect = m_POPUpgrade.transform.Find("effect").GetComponent<Image>();
        m_TextUpgradeCount = m_POPUpgrade.transform.Find("button").Find("count").GetComponent<Text>();
        m_ButtonUpgrade = m_POPUpgrade.transform.Find("button_awaken").GetComponent<Image>();
        m_TextUpgradeStone= m_POPUpgrade.transform.Find("button_awaken").Find("stone").GetComponent<Text>();
        m_TextUpgradeSuccess= m_POPUpgrade.transform.Find("button_awaken").Find("percent").GetComponent<Text>();
        m_EffectUpgrade= m_POPUpgrade.transform.Find("effect_fx").GetComponent<ParticleSystem>();

        m_ResultIcon = m_POPChangeConfirm.transform.Find("pop_result").Find("icon").Find("image").GetComponent<Image>();
        m_ResultLevel = m_POPChangeConfirm.transform.Find("pop_result").Find("name").GetComponent<Text>();
        m_ResultCount = m_POPChangeConfirm.transform.Find("pop_result").Find("count").GetComponent<Text>();
        m_ResultButtonTitle = m_POPChangeConfirm.transform.Find("pop_result").Find("button").Find("title").GetComponent<Text>();
    }

    //------------------------------------------------------------------------------
    private void FixedUpdate()
    {
        // Runs on fixed steps, so the effect's length is counted in physics steps rather than
        // rendered frames.
        if(m_EffectTimer > 0)
        {
            m_EffectTimer++;

            int nTime = m_EffectTimer - 2;

            if (nTime < 20)
            {
                // While the timer runs from 2 to 21 (nTime 0 to 19), the overlay alpha is the
                // timer times 10, rising from 20 to 210.
                int color = m_EffectTimer * 10;
                DEF_UTILITY.SetImageColor(m_UpgradeImageEffect, 255, 255, 255, color);
            }
            else if (nTime < 40)
            {
                // For timer values 22 to 41, the alpha is 55 minus the timer, falling from 33 to
                // 14. The clamp keeps it from going below zero.
                int color = 255 - m_EffectTimer - 200;

                if (color < 0) color = 0;

                DEF_UTILITY.SetImageColor(m_UpgradeImageEffect, 255, 255, 255, color);
            }
            else
            {
                if (m_Success)
                {
                    m_EffectUpgrade.gameObject.SetActive(true);
                    m_EffectUpgrade.Play();
                    m_UpgradeBack.StartMotion();

                    // Refresh shows the raised plus level now, and resetting the timer ends the
                    // effect and unblocks the buttons.
                    Refresh();

                    m_EffectTimer = 0;
                }
                else
                {
                    m_TempVec = m_UpgradeBack.transform.localPosition;

                    // On failure, the back panel shakes by alternating x between -5 and 5 each
                    // step. At nTime 50 (timer 52), it is recentred and the effect ends.
                    if (nTime % 2 == 0)
                    {
                        m_TempVec.x = -5;
                    }
                    else
                    {
                        m_TempVec.x = 5;
                    }

                    if (nTime >= 50)
                    {
                        m_EffectTimer = 0;
                        m_TempVec.x = 0;
                    }

                    m_UpgradeBack.transform.localPosition = m_TempVec;
                }
            }
        }
    }
}
