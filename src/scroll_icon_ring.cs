/*
 * Drives one upgrade row in the ring list owned by a pop_ring popup. Refresh reads the ring's plus
 * level and owned count from DEF_Ring, works out the gold and count the next upgrade needs, and
 * sets the lock, level, button tint and texts. OnClick_Upgrade checks the count and then the gold,
 * spends both, raises the plus level and saves. It then refreshes this row and the popup and plays
 * the effect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scroll_icon_ring : MonoBehaviour
{
	private int m_Index;
	private int m_Plus;
	private int m_Count;
	private int m_NeedGold;
    private int m_NeedCount;
	private pop_ring m_POPRing;
	private Image m_ImageIcon;
	private Image m_ImageLock;
	private Text m_TextLevel;
	private Text m_TextName;
	private Text m_TextInfo;
	private Image m_ImageGrade;
	private ParticleSystem m_Effect;
	private Image m_ImageButton;
	private Image m_ImageButtonIcon;
	private Text m_TextButtonCount;
	private Text m_TextButtonGold;

	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Refresh()
	{
		m_ImageLock.gameObject.SetActive(false);

		m_Plus = DEF_Ring.RING_PLUS(m_Index);
		m_Count = DEF_Ring.RING_COUNT(m_Index);
		// Costs depend on the current plus level, not on the ring index, so they change after each
		// upgrade.
		m_NeedGold = DEF_Ring.UPGRADE_NEED_GOLD(m_Plus);
        m_NeedCount = DEF_Ring.UPGRADE_NEED_COUNT(m_Plus);

		// A plus level below 1 means locked.
		if(m_Plus < 1)
		{
			m_ImageLock.gameObject.SetActive(true);
			m_TextLevel.text = "";
		}
		else
		{
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("+");
            m_TempStr.Append(m_Plus);
			m_TextLevel.text = m_TempStr.ToString();
		}

		m_Effect.gameObject.SetActive(false);

		if(m_Count < m_NeedCount)
		{
			DEF_UTILITY.SetImageColor(m_ImageButton, 50.0f, 50.0f, 50.0f, 255.0f);
		}
		else
		{
			DEF_UTILITY.SetImageColor(m_ImageButton, 255.0f, 255.0f, 255.0f, 255.0f);
		}

		m_TempStr.Remove(0, m_TempStr.Length);
		// Example: count 2 with 3 needed shows a red "2 / 3"; with 3 or more the number is yellow.
		if(m_Count < m_NeedCount)
		{
			m_TempStr.Append("<color=#FF0000>");
		}
		else
		{
			m_TempStr.Append("<color=#FFDD00>");
		}
		m_TempStr.Append(m_Count);
		m_TempStr.Append("</color>");
		m_TempStr.Append(" / ");
		m_TempStr.Append(m_NeedCount);
		m_TextButtonCount.text = m_TempStr.ToString();
		m_TextButtonGold.text = DEF_UTILITY.GetMoneyText(m_NeedGold);

		m_TextInfo.text = DEF_Ring.TEXT_INFO((DEF_Ring.RING)m_Index);
	}

    public void OnClick_Upgrade()
	{
		// Uses the costs saved by the last Refresh. Too few rings returns silently, since the
		// button is already dimmed; only a lack of gold shows an alert.
		if(m_Count < m_NeedCount)
		{
			return;
		}

		if(DEF.GOLD < m_NeedGold)
		{
			pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_COIN));
			return;
		}

		// Both spend calls take negative amounts. The costs are spent before the plus level rises,
		// and the Refresh after the save works out the costs for the new level.
		DEF.USE_GOLD(-m_NeedGold);
        DEF_Ring.RING_USE_COUNT(m_Index, -m_NeedCount);
        DEF_Ring.RING_PLUS_UP(m_Index);
		DEF.SAVE();

		Refresh();
		m_POPRing.Refresh();

		m_Effect.gameObject.SetActive(true);
		m_Effect.Play();
	}

    public void Init(pop_ring nPOPRing, int nIndex)
	{
		m_POPRing	= nPOPRing;
		m_Index		= nIndex;
		m_ImageIcon	= transform.Find("icon").Find("image").GetComponent<Image>();
		m_ImageLock	= transform.Find("lock").GetComponent<Image>();
		m_TextLevel	= transform.Find("level").GetComponent<Text>();
		m_TextName	= transform.Find("name").GetComponent<Text>();
		m_TextInfo	= transform.Find("text").GetComponent<Text>();
		m_Effect	= transform.Find("effect").GetComponent<ParticleSystem>();
		m_ImageButton = transform.Find("button_upgrade").GetComponent<Image>();
		m_ImageButtonIcon = m_ImageButton.transform.Find("icon").Find("image").GetComponent<Image>();
		m_TextButtonCount = m_ImageButton.transform.Find("count").GetComponent<Text>();
		m_TextButtonGold = m_ImageButton.transform.Find("gold").GetComponent<Text>();
		
		m_ImageIcon.sprite = null;
		m_ImageIcon.sprite = DEF_Sprite.gImageRing[m_Index];
		m_ImageIcon.SetNativeSize();
		m_ImageButtonIcon.sprite = null;
		m_ImageButtonIcon.sprite = DEF_Sprite.gImageRing[m_Index];
		m_ImageButtonIcon.SetNativeSize();
		m_Effect.gameObject.SetActive(false);

		m_ImageGrade = transform.Find("grade").GetComponent<Image>();
		// Rings at index 6 and above show the grade badge and use gold for the level and name;
		// lower ones use cyan for the level and a white name.
		if(m_Index < 6)
		{
			m_ImageGrade.gameObject.SetActive(false);
			DEF_UTILITY.SetTextColor(m_TextLevel, 0.0f, 250.0f, 255.0f, 255.0f);
		}
		else
		{
			m_ImageGrade.gameObject.SetActive(true);
			DEF_UTILITY.SetTextColor(m_TextLevel, 255.0f, 217.0f, 0.0f, 255.0f);
		}

		m_TempStr.Remove(0, m_TempStr.Length);
		if (m_Index < 6)
		{
			m_TempStr.Append("<color=#FFFFFF>");
		}
		else
		{
			m_TempStr.Append("<color=#FFD900>");
		}
		m_TempStr.Append(DEF_Language.RING_NAME[m_Index]);
		m_TempStr.Append("</color>");
		m_TextName.text = m_TempStr.ToString();
	}
}
