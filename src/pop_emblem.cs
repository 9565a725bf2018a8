/*
 * Hosts the emblem screen: it builds a list of ten tier items, shows the jewel and stone balances,
 * and owns the draw and upgrade popups. It hands itself to both popups in Init so they can call
 * back Refresh and the item effects. Opening is refused during a boss on the field page, and
 * closing asks that page to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class pop_emblem : MonoBehaviour
{
    /// <summary>
    /// Costs read by pop_emble_get. The stone price covers one draw of 10 pulls.
    /// </summary>
    public const int NEED_STONE_X10 = 20000;
    public const int NEED_RUBY_X10 = 2000;
    public const int NEED_RUBY_X100 = 20000;

    //--------------------------------------------------
    private page_field m_PageField;

    private Move m_Motion;
    private ScrollRect m_Scroll;
    private Text m_UIJewel;
    private Text m_UIStone;

    private pop_emble_get m_POPGet;
    private pop_emble_upgrade m_POPUpgrade;

    /// <summary>
    /// One item per tier, indexed 0 to 9 to match the tier indexes the popups pass in.
    /// </summary>
    private scroll_icon_emblem[] m_ScrollItem = new scroll_icon_emblem[10];


    //------------------------------------------------------------------------------
    public void Open()
    {
        // While the field page reports a boss, an alert is shown and the screen stays closed.
        if (m_PageField.IsBoss())
        {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
            return;
        }

        gameObject.SetActive(true);

        Refresh();
    }

    //------------------------------------------------------------------------------
    public void OnClick_Close()
    {
        gameObject.SetActive(false);

        // Calls back into the field page after closing so it can redraw what this screen changed.
        m_PageField.RefreshMastInfo();
    }

    //------------------------------------------------------------------------------
    public void OpenUpgradePOP(int nIndex)
    {
        m_POPUpgrade.Open(nIndex);
    }

    //------------------------------------------------------------------------------
    public void OnClick_GatchaStone()
    {
        m_POPGet.Open_Gatcha_Stone();
    }

    //------------------------------------------------------------------------------
    public void OnClick_GatchaRuby10()
    {
        m_POPGet.Open_Gatcha_Jewel_x10();
    }

    //------------------------------------------------------------------------------
    public void OnClick_GatchaRuby100()
    {
        m_POPGet.Open_Gatcha_Jewel_x100();
    }

    //------------------------------------------------------------------------------
    public void Refresh()
    {
        // Rebuilds the balances and every tier item. The popups call this after each draw, merge
        // or open.
        m_UIJewel.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);
        m_UIStone.text = DEF_UTILITY.GetMoneyText(DEF.STONE);

        for (int i = 0; i < m_ScrollItem.Length; i++)
        {
            m_ScrollItem[i].Refresh();
        }
    }

    //------------------------------------------------------------------------------
    public void StartEffectOpen(int nIndex)
    {
        // nIndex must be 0 to 9. pop_emble_upgrade passes the current index here.
        m_ScrollItem[nIndex].StartEffectOpen();
    }

    //------------------------------------------------------------------------------
    public void StartEffectGet(int nIndex)
    {
        // pop_emble_upgrade passes index + 1 here after a merge, so the source tier must be below
        // 9.
        m_ScrollItem[nIndex].StartEffectGet();
    }


    //------------------------------------------------------------------------------
    public void Init(page_field nPageField)
    {
        m_PageField = nPageField;

        m_Motion = transform.GetComponent<Move>();

        m_Scroll = transform.Find("Scroll View").GetComponent<ScrollRect>();

        scroll_icon_emblem ori_item = m_Scroll.transform.Find("Viewport").Find("Content").Find("scroll_icon_emblem").GetComponent<scroll_icon_emblem>();

        for (int i = 0; i < m_ScrollItem.Length; i++)
        {
            // Clones ten items under the template's parent at unit scale, each told its tier
            // index, and then hides the template.
            m_ScrollItem[i] = Instantiate(ori_item, ori_item.transform.parent);
            m_ScrollItem[i].transform.localScale = new Vector3(1f, 1f, 1f);
            m_ScrollItem[i].gameObject.SetActive(true);
            m_ScrollItem[i].Init(this, i);
        }

        ori_item.gameObject.SetActive(false);

        m_UIJewel = transform.Find("jewel").GetComponent<Text>();
        m_UIStone = transform.Find("stone").GetComponent<Text>();

        // Both popups receive this screen in Init and keep it so they can refresh it after
        // spending or gaining emblems.
        m_POPGet = transform.Find("pop_emble_get").GetComponent<pop_emble_get>();
        m_POPGet.Init(this);

        m_POPUpgrade = transform.Find("pop_emble_upgrade").GetComponent<pop_emble_upgrade>();
        m_POPUpgrade.Init(this);
    }
}
