/*
 * Drives one row of the emblem list owned by a pop_emblem popup. Init caches the row's child
 * widgets by path and sets the icon sprites for its index. Refresh reads the plus level and owned
 * count from DEF_Emblem and rebuilds the lock, the equip buttons, the upgrade or unlock button,
 * the grade badge and the name, info and count texts. Equipping writes DEF.gEMBLEM_FOCUS and
 * refreshes this row and the popup; the upgrade button passes the index to the popup. Init must
 * run before Refresh or any click handler, because they use the cached references.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scroll_icon_emblem : MonoBehaviour
{
	/// <summary>
	/// Index into the emblem tables; it also sets the shown level (index + 1) and the grade badge.
	/// </summary>
	private int m_Index;
	/// <summary>
	/// Negative means the emblem is locked.
	/// </summary>
	private int m_Plus;
	/// <summary>
	/// Compared against 5: below 5 the buttons are dimmed and the count is shown in red.
	/// </summary>
	private int m_Count;
    

	private pop_emblem			m_POPEmblem;
	private Image               m_IconGrade;			
	private Image               m_Icon;
	private Image               m_IconCount;
	private Image               m_IconButtonOn;
	private Image               m_IconButtonOnImage;
	private Text                m_IconButtonOnText;
	private Image               m_IconButtonOff;
	private Image               m_IconButtonLock;
	private Image               m_ImageFocus;
	private Text				m_TextPlus;
	private Text				m_TextCount;
	private Text				m_TextName;
    private Text                m_TextInfo;
	private Image				m_ButtonUpgrade;
	private Image				m_ButtonUnlock;
	private ParticleSystem		m_EffectOpen;
	private ParticleSystem		m_EffectGet;

	// STRING
	private System.Text.StringBuilder m_TempStr = new System.Text.StringBuilder();

	public void Refresh()
	{
		m_EffectOpen.gameObject.SetActive(false);
		m_EffectGet.gameObject.SetActive(false);

		m_Plus = DEF_Emblem.EMBLEM_PLUS(m_Index);
		m_Count = DEF_Emblem.EMBLEM_COUNT(m_Index);

		m_IconButtonOn.gameObject.SetActive(false);
		m_IconButtonOff.gameObject.SetActive(false);
		m_IconButtonLock.gameObject.SetActive(false);
		m_ImageFocus.gameObject.SetActive(false);
		m_ButtonUpgrade.gameObject.SetActive(false);
		m_ButtonUnlock.gameObject.SetActive(false);

		// Locked: the icon keeps the sprite from Init but is tinted black, and only the lock and
		// unlock button are shown.
		if (m_Plus < 0)
		{
			DEF_UTILITY.SetImageColor(m_Icon, 0.0f, 0.0f, 0.0f, 255.0f);
			m_TextPlus.text = "";
			m_IconButtonLock.gameObject.SetActive(true);
			m_ButtonUnlock.gameObject.SetActive(true);
			if (m_Count < 5)
			{
				DEF_UTILITY.SetImageColor(m_ButtonUnlock, 50.0f, 50.0f, 50.0f, 255.0f);
			}
			else
			{
				DEF_UTILITY.SetImageColor(m_ButtonUnlock, 255.0f, 255.0f, 255.0f, 255.0f);
			}
		}
		else
		{
            // Unlocked rows set the sprite again and restore full white.
            m_Icon.sprite = null;
            m_Icon.sprite = DEF_Sprite.gImageEmblem[m_Index];
			DEF_UTILITY.SetImageColor(m_Icon, 255.0f, 255.0f, 255.0f, 255.0f);

            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("+");
            m_TempStr.Append(DEF_Emblem.EMBLEM_PLUS(m_Index));

            m_TextPlus.text = m_TempStr.ToString();

			// The equipped row shows the off button and the focus frame. Rows below the equipped
			// index get a faded on button (alpha 30 of 255), matching OnClick_Equip's refusal of
			// them. Example: with focus 3, rows 0 to 2 are faded and rows 4 and up are full.
			if (DEF.gEMBLEM_FOCUS == m_Index)
			{
				m_IconButtonOff.gameObject.SetActive(true);
				m_ImageFocus.gameObject.SetActive(true);
			}
			else
			{
				m_IconButtonOn.gameObject.SetActive(true);
				if(DEF.gEMBLEM_FOCUS > m_Index)
				{
					DEF_UTILITY.SetImageColor(m_IconButtonOnImage, 255.0f, 255.0f, 255.0f, 30.0f);
					DEF_UTILITY.SetTextColor(m_IconButtonOnText, 255.0f, 255.0f, 255.0f, 30.0f);
				}
				else
				{
					DEF_UTILITY.SetImageColor(m_IconButtonOnImage, 255.0f, 255.0f, 255.0f, 255.0f);
					DEF_UTILITY.SetTextColor(m_IconButtonOnText, 255.0f, 255.0f, 255.0f, 255.0f);
				}
			}

            m_ButtonUpgrade.gameObject.SetActive(true);
			if(m_Count < 5)
			{
				DEF_UTILITY.SetImageColor(m_ButtonUpgrade, 50.0f, 50.0f, 50.0f, 255.0f);
			}
			else
			{
				DEF_UTILITY.SetImageColor(m_ButtonUpgrade, 255.0f, 255.0f, 255.0f, 255.0f);
			}
		}

        // Indices 0 to 4 hide the grade badge; 5 through 9 each show it with its own tint.
        if (m_Index < 5)
		{
			m_IconGrade.gameObject.SetActive(false);
		}
		else
		{
			m_IconGrade.gameObject.SetActive(true);
			if(m_Index == 5)
			{
				DEF_UTILITY.SetImageColor(m_IconGrade, 251.0f, 255.0f, 0.0f, 255.0f);
			}
			else if (m_Index == 6)
			{
				DEF_UTILITY.SetImageColor(m_IconGrade, 57.0f, 255.0f, 0.0f, 255.0f);
			}
			else if (m_Index == 7)
			{
				DEF_UTILITY.SetImageColor(m_IconGrade, 255.0f, 0.0f, 176.0f, 255.0f);
			}
			else if (m_Index == 8)
			{
				DEF_UTILITY.SetImageColor(m_IconGrade, 0.0f, 255.0f, 238.0f, 255.0f);
			}
			else if (m_Index == 9)
			{
				DEF_UTILITY.SetImageColor(m_IconGrade, 255.0f, 0.0f, 0.0f, 255.0f);
			}
		}

        // The name is wrapped in a rich-text color tag; for index 2 it reads "LV.3 " followed by
        // the emblem name.
        m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("<color=#");
		m_TempStr.Append(DEF_Emblem.LEVEL_COLOR_STRING(m_Index));
		m_TempStr.Append(">");

        m_TempStr.Append("LV.");
		m_TempStr.Append((m_Index + 1));
		m_TempStr.Append(" ");
		m_TempStr.Append(DEF_Language.EMBLEM_NAME[m_Index]);

        m_TempStr.Append("</color>");
		m_TextName.text = m_TempStr.ToString();

		m_TextInfo.text = DEF_Emblem.TEXT_INFO(m_Index);

		// The info text is dimmed to alpha 50 when locked and turns green on the equipped row.
		if(m_Plus < 0)
		{
			DEF_UTILITY.SetTextColor(m_TextInfo, 255.0f, 255.0f, 255.0f, 50.0f);
		}
		else
		{
			if (m_Index == DEF.gEMBLEM_FOCUS)
			{
				DEF_UTILITY.SetTextColor(m_TextInfo, 29.0f, 255.0f, 0.0f, 255.0f);
			}
			else
			{
				DEF_UTILITY.SetTextColor(m_TextInfo, 255.0f, 255.0f, 255.0f, 255.0f);
			}
		}

        // Example: a count of 3 gives "( <color=#FF0000>3</color> / 5 )"; a count of 5 or more
        // uses the yellow tag.
        m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("( ");
		if(m_Count < 5)
		{
			m_TempStr.Append("<color=#FF0000>");
		}
		else
		{
			m_TempStr.Append("<color=#FFDD00>");
		}
		m_TempStr.Append(m_Count);
		m_TempStr.Append("</color>");
		m_TempStr.Append(" / 5 )");
		m_TextCount.text = m_TempStr.ToString();
	}

    public void OnClick_Open_Update()
	{
		m_POPEmblem.OpenUpgradePOP(m_Index);
	}
	/// <summary>
	/// Refuses with an alert any emblem below the current focus. It reads the lock icon's state
	/// from the last Refresh as the locked flag, so a locked row does nothing.
	/// </summary>
	public void OnClick_Equip()
	{
		if(DEF.gEMBLEM_FOCUS > m_Index)
		{
			pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LOW_LEVEL_EMBLE));
			return;
		}

		if(!m_IconButtonLock.gameObject.activeSelf)
		{
			DEF.gEMBLEM_FOCUS = m_Index;
			Refresh();
			m_POPEmblem.Refresh();
		}
	}
	
	/// <summary>
	/// Both effects are turned off again by the next Refresh.
	/// </summary>
	public void StartEffectOpen()
	{
		m_EffectOpen.gameObject.SetActive(true);
		m_EffectOpen.Play();
    }
	public void StartEffectGet()
	{
		m_EffectGet.gameObject.SetActive(true);
		m_EffectGet.Play();
    }
    
    public void Init(pop_emblem nPOPEmblem, int nIndex)
	{
		m_Index = nIndex;
        m_POPEmblem = nPOPEmblem;
        m_IconGrade = transform.Find("grade").GetComponent<Image>();
        m_Icon = transform.Find("icon").Find("image").GetComponent<Image>();
        m_IconButtonOn = transform.Find("icon").Find("button_on").GetComponent<Image>();
		m_IconButtonOnImage = m_IconButtonOn.transform.Find("image").GetComponent<Image>();
		m_IconButtonOnText = m_IconButtonOn.transform.Find("text").GetComponent<Text>();
		m_IconButtonOff = transform.Find("icon").Find("button_off").GetComponent<Image>();
		m_IconButtonLock = transform.Find("icon").Find("button_lock").GetComponent<Image>();
		m_ImageFocus = transform.Find("focus").GetComponent<Image>();

		m_TextPlus = transform.Find("plus").GetComponent<Text>();
		m_TextName = transform.Find("name").GetComponent<Text>();
		m_TextInfo = transform.Find("info").GetComponent<Text>();
		m_IconCount = transform.Find("icon_need").GetComponent<Image>();
		m_TextCount = transform.Find("count_need").GetComponent<Text>();
		m_ButtonUpgrade = transform.Find("button_upgrade").GetComponent<Image>();
		m_ButtonUnlock = transform.Find("button_unlock").GetComponent<Image>();

		m_EffectOpen = transform.Find("effect_open").GetComponent<ParticleSystem>();
		m_EffectGet = transform.Find("effect_get").GetComponent<ParticleSystem>();
		m_EffectOpen.gameObject.SetActive(false);
		m_EffectGet.gameObject.SetActive(false);

		// The count icon shows the same emblem sprite as the main icon.
		m_Icon.sprite = DEF_Sprite.gImageEmblem[m_Index];
		m_Icon.SetNativeSize();
		m_IconCount.sprite = DEF_Sprite.gImageEmblem[m_Index];
		m_IconCount.SetNativeSize();
	}
}
