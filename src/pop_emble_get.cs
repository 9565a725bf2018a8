/*
 * Runs emblem draws: it charges stones or jewels, rolls each pull against fixed odds, adds the won
 * emblems to the saved counts and shows the haul as a grid of icons. Open checks and spends the
 * cost through CheckStoneOrJewel, rolls into m_Item and saves. It then calls Refresh here and on
 * the parent pop_emblem so both show the new totals. Init, called by pop_emblem, must run first to
 * set the parent link, buttons, labels and the nine cloned icons.
 */
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class pop_emble_get : MonoBehaviour
{
    /// <summary>
    /// Currency of the last draw. Together with m_GetCount, it lets OnClick_Again repeat that draw
    /// and lets Refresh pick which cost button to show.
    /// </summary>
    private bool m_UseJewel;
    private int m_GetCount;

    private pop_emblem m_POPEmblem;

    private Image m_ButtonStone;
    private Image m_ButtonCash;
    private Text m_ButtonCashText;
    private Text m_UIJewel;
    private Text m_UIStone;
    private GridLayoutGroup m_Grid;

    private Vector3 m_TempVec;

    /// <summary>
    /// Per-draw counts indexed by emblem tier. There are nine slots so a jewel draw, whose tiers
    /// are shifted up by one, can reach index 8.
    /// </summary>
    private int[] m_Item = new int[9];
    private icon_emblem[] m_Icon = new icon_emblem[9];

    //------------------------------------------------------------------------------
    public void Open_Gatcha_Stone()
    {
        Open(10, false);
    }

    //------------------------------------------------------------------------------
    public void Open_Gatcha_Jewel_x10()
    {
        Open(10, true);
    }

    //------------------------------------------------------------------------------
    public void Open_Gatcha_Jewel_x100()
    {
        // The larger jewel draw rolls 110 pulls and is priced at NEED_RUBY_X100.
        Open(110, true);
    }

    //------------------------------------------------------------------------------
    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    //------------------------------------------------------------------------------
    public void Open(int nCount, bool nJewel)
    {
        m_UseJewel = nJewel;
        // m_GetCount is set before the cost check because CheckStoneOrJewel reads it to choose the
        // jewel price.
        m_GetCount = nCount;

        // A true result means the cost could not be paid and an alert is already shown, so the
        // popup stays closed and nothing is rolled.
        if (CheckStoneOrJewel(nCount, nJewel)) return;

        gameObject.SetActive(true);

        DEF_UTILITY.ResetArray(m_Item, 0);

        // Tier offset: stone pulls land in tiers 0 to 7, and jewel pulls land in tiers 1 to 8.
        int type = 1;

        if (nJewel == false)
        {
            type = 0;
        }

        for (int i = 0; i < nCount; i++)
        {
            // Yields 0 to 9999. The thresholds below give 40%, 30%, 20%, 5%, 3%, 1%, 0.9% and 0.1%
            // for offsets 0 to 7. For example, 9950 falls in the 9900 to 9989 band and adds one
            // emblem at type + 6.
            int ran = Random.Range(0, 100000) % 10000;

            if (ran < 4000)
            {
                m_Item[type + 0] = m_Item[type + 0] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT(type + 0, 1);
            }
            else if (ran < 7000)
            {
                m_Item[type + 1] = m_Item[type + 1] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 1, 1);
            }
            else if (ran < 9000)
            {
                m_Item[type + 2] = m_Item[type + 2] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 2, 1);
            }
            else if (ran < 9500)
            {
                m_Item[type + 3] = m_Item[type + 3] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 3, 1);
            }
            else if (ran < 9800)
            {
                m_Item[type + 4] = m_Item[type + 4] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 4, 1);
            }
            else if (ran < 9900)
            {
                m_Item[type + 5] = m_Item[type + 5] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 5, 1);
            }
            else if (ran < 9990)
            {
                m_Item[type + 6] = m_Item[type + 6] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 6, 1);
            }
            else
            {
                m_Item[type + 7] = m_Item[type + 7] + 1;
                DEF_Emblem.EMBLEM_USE_COUNT( type + 7, 1);
            }
        }

        // Saves once after all pulls, which also covers the cost already spent in
        // CheckStoneOrJewel.
        DEF.SAVE();

        Refresh();
        m_POPEmblem.Refresh();
    }

    //------------------------------------------------------------------------------
    public void OnClick_Again()
    {
        if (m_UseJewel)
        {
            // Any jewel draw other than 10 pulls is repeated as the larger draw.
            if (m_GetCount == 10)
            {
                Open_Gatcha_Jewel_x10();
            }
            else
            {
                Open_Gatcha_Jewel_x100();
            }
        }
        else
        {
            Open_Gatcha_Stone();
        }
    }

    //------------------------------------------------------------------------------
    private void Refresh()
    {
        m_ButtonStone.gameObject.SetActive(false);
        m_ButtonCash.gameObject.SetActive(false);

        m_UIJewel.gameObject.SetActive(false);
        m_UIStone.gameObject.SetActive(false);

        if (m_UseJewel)
        {
            m_ButtonCash.gameObject.SetActive(true);

            m_UIJewel.gameObject.SetActive(true);
            m_UIJewel.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);

            if (m_GetCount == 10)
            {
                m_ButtonCashText.text = DEF_UTILITY.GetMoneyText(pop_emblem.NEED_RUBY_X10);
            }
            else
            {
                m_ButtonCashText.text = DEF_UTILITY.GetMoneyText(pop_emblem.NEED_RUBY_X100);
            }
        }
        else
        {
            m_ButtonStone.gameObject.SetActive(true);

            m_UIStone.gameObject.SetActive(true);
            m_UIStone.text = DEF_UTILITY.GetMoneyText(DEF.STONE);
        }

        // Jewel draws never fill tier 0, so that icon is skipped for them.
        int nStart = 0;

        if (m_UseJewel == true)
        {
            nStart = 1;
        }

        for (int i = 0; i < m_Icon.Length; i++)
        {
            m_Icon[i].gameObject.SetActive(false);
        }

        int slot = 0;

        // slot counts the icons whose Refresh reported true, and each icon gets the running count
        // as its position.
        for (int i = nStart; i < m_Icon.Length; i++)
        {
            if(m_Icon[i].Refresh(m_Item[i], slot))
            {
                slot++;
            }
        }

        m_TempVec = m_Grid.transform.localPosition;
        // Puts the grid at y 128 when more than four icons show (six icons, for example) and
        // otherwise at y 40.
        if (slot <= 4)
        {
            m_TempVec.y = 40;
        }
        else
        {
            m_TempVec.y = 128;
        }
        m_Grid.transform.localPosition = m_TempVec;
    }

    //------------------------------------------------------------------------------
    private bool CheckStoneOrJewel(int nCount, bool nJewel)
    {
        // Stone draws always cost NEED_STONE_X10, whatever nCount is.
        if (nJewel == false)
        {
            if (DEF.STONE < pop_emblem.NEED_STONE_X10)
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_STONE));
                return true;
            }
            else
            {
                // Spends by passing a negative amount. The cost is taken here, before any pull is
                // rolled.
                DEF.USE_STONE(-pop_emblem.NEED_STONE_X10);
            }
        }
        else
        {
            if (m_GetCount == 10)
            {
                if (DEF.JEWEL < pop_emblem.NEED_RUBY_X10)
                {
                    pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
                    return true;
                }
                else
                {
                    DEF.USE_JEWEL(-pop_emblem.NEED_RUBY_X10);
                }
            }
            else
            {
                if (DEF.JEWEL < pop_emblem.NEED_RUBY_X100)
                {
                    pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
                    return true;
                }
                else
                {
                    DEF.USE_JEWEL(-pop_emblem.NEED_RUBY_X100);
                }
            }
        }

        return false;
    }

    //------------------------------------------------------------------------------
    public void Init(pop_emblem nPOPEmblem)
    {
        m_POPEmblem = nPOPEmblem;

        m_ButtonStone = transform.Find("button_stone").GetComponent<Image>();
        m_ButtonCash = transform.Find("button_cash").GetComponent<Image>();
        m_ButtonCashText = m_ButtonCash.transform.Find("count").GetComponent<Text>();

        m_Grid = transform.Find("pop").Find("get_list").GetComponent<GridLayoutGroup>();

        icon_emblem ori_icon = m_Grid.transform.Find("icon_emblem").GetComponent<icon_emblem>();

        for (int i = 0; i < m_Icon.Length; i++)
        {
            // Clones nine icons beside the template at half scale, and each is initialized with
            // its tier index. The template itself is then hidden.
            m_Icon[i] = Instantiate(ori_icon, ori_icon.transform.parent);
            m_Icon[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            m_Icon[i].gameObject.SetActive(false);
            m_Icon[i].Init(i);
        }

        ori_icon.gameObject.SetActive(false);
        
        m_UIJewel = transform.Find("jewel").GetComponent<Text>();
        m_UIStone = transform.Find("stone").GetComponent<Text>();
    }
}
