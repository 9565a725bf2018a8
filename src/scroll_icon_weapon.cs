/*
 * Drives one weapon slot icon inside a pop_weapon panel. Init must run first, since it stores the
 * panel and slot index and looks up the child labels, images and effect by name. Refresh reads the
 * slot's level from the bag and redraws the icon. OnClick then clears, assembles or focuses the
 * slot and tells the panel to refresh.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.Examples;
using UnityEngine.Events;

public class scroll_icon_weapon : MonoBehaviour {
    DEF_WEAPON.WEAPON m_Weapon;
    int m_Index;
    int m_Level;

    pop_weapon m_POPWeapon;

    Text m_TextTitle;
    Image m_ImageIcon;
    Image m_ImageFocus;
	Text m_Plus;
	ParticleSystem m_Effect;
    StringBuilder m_TempStr = new StringBuilder();

    public void Refresh(DEF_WEAPON.WEAPON nWeapon) {
        m_Weapon = nWeapon;
        m_Level = DEF_WEAPON.GET_ITEM_FROM_BAG(m_Weapon, m_Index);
        // A negative level hides the icon, leaving its labels unchanged.
        if (m_Level < 0) {
			this.gameObject.SetActive(false);
			return;
		}
        this.gameObject.SetActive(true);

        m_TextTitle.text = DEF_WEAPON.IconText(m_Weapon);
        DEF_WEAPON.IconSprite(m_ImageIcon, m_Weapon, m_Level);

        // The builder is shared, so it is cleared first. Levels below ACCQUIRE_ITEM_LEVEL show red
        // and others white; for example, a level of 3 becomes "+3" inside a color tag.
        m_TempStr.Remove(0, m_TempStr.Length);
        if (m_Level < DEF_HERO.ACCQUIRE_ITEM_LEVEL) {
            m_TempStr.Append("<color=#ff0000>");
        }
        else {
            m_TempStr.Append("<color=#ffffff>");
        }
        m_TempStr.Append("+");
        m_TempStr.Append(m_Level);
        m_TempStr.Append("</color>");
        m_Plus.text = m_TempStr.ToString();
    }

    public void OnClick() {
        if (m_Level > 28) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_YET));
			return;
        }
        if (m_Level < DEF_HERO.ACCQUIRE_ITEM_LEVEL) {
            // Setting the slot to -1 makes the next Refresh treat it as empty and hide it.
            DEF_WEAPON.SET_ITEM_FROM_BAG(m_Weapon, m_Index, -1);
          
			OnEffect();
			
			m_POPWeapon.Refresh();
			m_POPWeapon.SetFocusByLevel(DEF_WEAPON.EquipLevel(m_Weapon));
			return;
        }

        int new_level = DEF_WEAPON.ASSEMBLE(m_Weapon, m_Level);
		m_POPWeapon.Refresh();
		// A positive result is the new level to focus and animate; otherwise the click only plays
		// a sound and focuses this slot.
		if (new_level > 0) {
			m_POPWeapon.SetFocusByLevel(new_level);
			m_POPWeapon.MakeEffect(new_level);
			return;
		}
        
		MySound.GetInstance().Play("touch");
		m_POPWeapon.SetFocus(m_Index);
    }

    public string NAME_SORT_LEVEL() {
        m_TempStr.Remove(0, m_TempStr.Length);
        // Inverting the level makes ascending string order list higher levels first while both
        // values have five digits: level 7 gives "99992" and level 12 gives "99987".
        m_TempStr.Append(99999 - m_Level);
        return m_TempStr.ToString();
    }

    public bool SetFocus(int nFocus) {
        // The marker is hidden first, so only the slot whose index matches shows it.
        m_ImageFocus.gameObject.SetActive(false);
        if (m_Index == nFocus) {
            m_ImageFocus.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    public int Level {
        get { return m_Level; }
    }

    public int Index {
        get { return m_Index; }
    }
	
	public void OnEffect() {
		m_Effect.gameObject.SetActive(true);
		m_Effect.Play();
	}
	
	public void OffEffect() {
		m_Effect.gameObject.SetActive(false);
	}

    public void Init(pop_weapon nPOPWeapon, int nIndex) {
        m_POPWeapon = nPOPWeapon;
        m_Index = nIndex;

        m_TextTitle = this.transform.Find("icon").Find("text").GetComponent<Text>();
        m_ImageIcon = this.transform.Find("icon").Find("image").GetComponent<Image>();
        m_ImageFocus = this.transform.Find("focus").GetComponent<Image>();
        m_Plus = this.transform.Find("level").GetComponent<Text>();
		
		m_Effect = this.transform.Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
    }
}
