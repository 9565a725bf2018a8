/*
 * Rolls a batch of random ring rewards, tallies them per ring slot, saves, and lays out the result
 * popup. The three public entry points choose the draw count and whether jewels are charged. Open
 * stores both choices in m_UseJewel and m_GetCount, runs the jewel check, draws, then calls
 * DEF.SAVE, its own Refresh and the owning pop_ring's Refresh. OnClick_Again replays the same tier
 * from those stored fields. Init must run first, because it fills the icon array, the UI
 * references and m_POPRing that Open relies on.
 */
using UnityEngine;

using UnityEngine.UI;

public class pop_ring_get : MonoBehaviour
{
    private bool m_UseJewel = false;
    /// <summary>
    /// Draw count of the last Open. Wherever it is compared, exactly 10 selects the x10 price and
    /// every other value selects the x100 price.
    /// </summary>
    private int m_GetCount;

    private pop_ring m_POPRing;

    private Image m_ButtonOK;
    private Image m_ButtonCash;
    private Text m_ButtonCashText;
    private Text m_UIJewel;

    private GridLayoutGroup m_Grid;

    /// <summary>
    /// Per-slot tally of the current batch, indexed 0 to 11 to match the twelve icons. Open zeroes
    /// it first, so the popup shows only that batch.
    /// </summary>
    int[] m_Item = new int[12];
    icon_ring[] m_Icon = new icon_ring[12];

    private Vector3 m_TempVec;

    public void Open_Gatcha_Video()
    {
        // Range(0, 100) yields 0 to 99, so the modulo gives 0 to 3 and the count is 2 to 5. For
        // example, a roll of 57 gives 57 % 4 = 1, which means 3 draws.
        int nCount = UnityEngine.Random.Range(0, 100) % 4 + 2;
        Open(nCount, false);
    }
    public void Open_Gatcha_Jewel_x10()
    {
        Open(10, true);
    }
    public void Open_Gatcha_Jewel_x100()
    {
        Open(110, true);
    }
    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void Open(int nCount, bool nJewel)
    {
        // Both fields must be set before CheckStoneOrJewel, which picks the price from m_GetCount.
        m_UseJewel = nJewel;

        m_GetCount = nCount;

        // A true result means the balance was short and an alert is already shown. Nothing is
        // drawn, and the popup keeps its previous active state.
        if (CheckStoneOrJewel(nCount, nJewel))
        {
            return;
        }

        gameObject.SetActive(true);

        DEF_UTILITY.ResetArray(m_Item, 0);

        int nPoint = 0;
        for (int i = 0; i < nCount; i++)
        {
            // Reduces the roll to 0..6059. Slots 0 to 5 take 1000-wide bands (0-999 up to
            // 5000-5999), and slots 6 to 11 take 10-wide bands starting at 6000. A roll of 6034
            // falls in 6030-6039, which is slot 9. nPoint stays 0, so the offsets are the slot
            // numbers.
            int nRand = UnityEngine.Random.Range(0, 100000) % 6060;

            if (nRand < 1000)
            {
                m_Item[nPoint]++;
                DEF_Ring.RING_USE_COUNT(nPoint, 1);
            }
            else if (nRand < 2000)
            {
                m_Item[nPoint + 1]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 1, 1);
            }
            else if (nRand < 3000)
            {
                m_Item[nPoint + 2]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 2, 1);
            }
            else if (nRand < 4000)
            {
                m_Item[nPoint + 3]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 3, 1);
            }
            else if (nRand < 5000)
            {
                m_Item[nPoint + 4]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 4, 1);
            }
            else if (nRand < 6000)
            {
                m_Item[nPoint + 5]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 5, 1);
            }
            else if (nRand < 6010)
            {
                m_Item[nPoint + 6]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 6, 1);
            }
            else if (nRand < 6020)
            {
                m_Item[nPoint + 7]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 7, 1);
            }
            else if (nRand < 6030)
            {
                m_Item[nPoint + 8]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 8, 1);
            }
            else if (nRand < 6040)
            {
                m_Item[nPoint + 9]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 9, 1);
            }
            else if (nRand < 6050)
            {
                m_Item[nPoint + 10]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 10, 1);
            }
            else
            {
                m_Item[nPoint + 11]++;
                DEF_Ring.RING_USE_COUNT(nPoint + 11, 1);
            }
        }

        // Saves once after the whole batch, then redraws this popup and the parent ring list.
        DEF.SAVE();
        Refresh();
        m_POPRing.Refresh();
    }

    /// <summary>
    /// Replays the last tier. A jewel replay goes back through Open, so it is balance-checked and
    /// charged again.
    /// </summary>
    public void OnClick_Again()
    {
        if (m_UseJewel)
        {
            if (m_GetCount == 10)
            {
                Open_Gatcha_Jewel_x10();
            }
            else
            {
                Open_Gatcha_Jewel_x100();
            }
            return;
        }

        Open_Gatcha_Video();
    }

    private void Refresh()
    {
        m_ButtonOK.gameObject.SetActive(false);
        m_ButtonCash.gameObject.SetActive(false);
        m_UIJewel.gameObject.SetActive(false);

        if (m_UseJewel)
        {
            m_ButtonCash.gameObject.SetActive(true);
            m_UIJewel.gameObject.SetActive(true);
            m_UIJewel.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);

            if (m_GetCount == 10)
            {
                m_ButtonCashText.text = DEF_UTILITY.GetMoneyText(pop_ring.NEED_RUBY_X10);
            }
            else
            {
                m_ButtonCashText.text = DEF_UTILITY.GetMoneyText(pop_ring.NEED_RUBY_X100);
            }
        }
        else
        {
            m_ButtonOK.gameObject.SetActive(true);
        }

        int nStart = 0;

        for (int i = 0; i < m_Icon.Length; i++)
        {
            m_Icon[i].gameObject.SetActive(false);
        }

        int nCount = 0;
        // icon_ring.Refresh receives the slot's tally and the number of icons counted so far. Only
        // calls that return true advance that count, which drives the layout below.
        for (int i = nStart; i < m_Icon.Length; i++)
        {
            if (m_Icon[i].Refresh(m_Item[i], nCount))
            {
                nCount++;
            }
        }

        m_TempVec = m_Grid.transform.localPosition;
        // Moves the grid up in bands for up to 4, up to 8, and more than 8 counted icons. For
        // example, 6 icons put the grid at y 110 and the buttons at y -120.
        if (nCount <= 4)
        {
            m_TempVec.y = 34f;
        }
        else if (nCount <= 8)
        {
            m_TempVec.y = 110f;
        }
        else
        {
            m_TempVec.y = 176f;
        }
        m_Grid.transform.localPosition = m_TempVec;

        m_TempVec = m_ButtonCash.transform.localPosition;
        if (nCount <= 4)
        {
            m_TempVec.y = -75f;
        }
        else if (nCount <= 8)
        {
            m_TempVec.y = -120f;
        }
        else
        {
            m_TempVec.y = -161f;
        }
        m_ButtonCash.transform.localPosition = m_TempVec;

        // The OK button takes the cash button's whole local position, x included, so both sit at
        // the same spot.
        m_ButtonOK.transform.localPosition = m_TempVec;
    }

    /// <summary>
    /// Returns true to abort the draw. A free draw passes straight through. A jewel draw compares
    /// DEF.JEWEL with the tier price; if the balance is lower it alerts and aborts, otherwise it
    /// calls DEF.USE_JEWEL with the negated price before any ring is rolled.
    /// </summary>
    private bool CheckStoneOrJewel(int nCount, bool nJewel)
    {
        if (!nJewel)
        {
            return false;
        }
        else if (m_GetCount == 10)
        {
            if (DEF.JEWEL < pop_ring.NEED_RUBY_X10)
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
                return true;
            }
            DEF.USE_JEWEL(-pop_ring.NEED_RUBY_X10);
        }
        else
        {
            if (DEF.JEWEL < pop_ring.NEED_RUBY_X100)
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
                return true;
            }
            DEF.USE_JEWEL(-pop_ring.NEED_RUBY_X100);
        }
        return false;
    }

    /// <summary>
    /// Finds the UI by hierarchy name, then clones the template icon_ring once per slot under the
    /// same parent, at half scale and hidden, passing each clone its slot index. The template
    /// itself is then hidden, so only the clones appear.
    /// </summary>
    public void Init(pop_ring nPOPRing)
    {
        m_POPRing = nPOPRing;

        m_ButtonOK = transform.Find("button_ok").GetComponent<Image>();
        m_ButtonCash = transform.Find("button_cash").GetComponent<Image>();
        m_ButtonCashText = m_ButtonCash.transform.Find("count").GetComponent<Text>();
        m_Grid = transform.Find("pop").Find("get_list").GetComponent<GridLayoutGroup>();
        icon_ring nBase = m_Grid.transform.Find("icon_ring").GetComponent<icon_ring>();
        for (int i = 0; i < m_Icon.Length; i++)
        {
            m_Icon[i] = GameObject.Instantiate(nBase, nBase.transform.parent);
            m_Icon[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            m_Icon[i].gameObject.SetActive(false);

            m_Icon[i].Init(i);
        }
        nBase.gameObject.SetActive(false);
        m_UIJewel = transform.Find("jewel").GetComponent<Text>();
    }
}
