/*
 * Manages a fixed set of weapon level icons cloned from one template child. Init builds them,
 * Refresh updates and reorders them for a weapon, and the focus methods return the description of
 * the focused level. Init must run first, because every array slot is null until then.
 */
using System.Linq;
using UnityEngine;

public class list_scroll_icon_weapon : MonoBehaviour
{
	public void OffEffect()
	{
		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i].OffEffect();
		}
	}

	public void MakeEffect(int nAssembleLevel)
	{
		MySound.GetInstance().Play("success");

		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			if (m_ScrollItem[i].Level == nAssembleLevel)
			{
				m_ScrollItem[i].OnEffect();
			}
		}
	}

	public void Refresh(DEF_WEAPON.WEAPON nWeapon)
	{
		m_Weapon = nWeapon;

		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i].Refresh(nWeapon);
			// Each item is renamed to its sort key so the OrderBy below can sort by name. The
			// sibling index loop then makes the on-screen order follow the sorted array.
			m_ScrollItem[i].name = m_ScrollItem[i].NAME_SORT_LEVEL();
		}

		m_ScrollItem = m_ScrollItem.OrderBy(go => go.name).ToArray();

		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i].transform.SetSiblingIndex(i);
		}
	}

	public string SetFocus(int nFocus)
	{
		int nCur = 0;
		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			// Every item is asked. The level of the last item that reports focus wins, and 0 is
			// used if none does.
			if (m_ScrollItem[i].SetFocus(nFocus))
			{
				nCur = m_ScrollItem[i].Level;
			}
		}

		return DEF_WEAPON.Description(m_Weapon, nCur);
	}

	public string SetFocusByLevel(int nLevel)
	{
		if (nLevel >= 0)
		{
			int nCurFocus = 0;

			for (int i = 0; i < m_ScrollItem.Length; i++)
			{
				if (nLevel == m_ScrollItem[i].Level)
				{
					// Items are matched by the Index given in Init, not by array position, which
					// changes once Refresh sorts. If no level matches, index 0 is used.
					nCurFocus = m_ScrollItem[i].Index;
					break;
				}
			}


			int nCur = 0;
			for (int i = 0; i < m_ScrollItem.Length; i++)
			{
				if (m_ScrollItem[i].SetFocus(nCurFocus))
				{
					nCur = m_ScrollItem[i].Level;
				}
			}
			return DEF_WEAPON.Description(m_Weapon, nCur);
		}

		return "";
	}


	private scroll_icon_weapon[] m_ScrollItem = new scroll_icon_weapon[DEF.ITEM_ARMOR_BAG.Length];
	private DEF_WEAPON.WEAPON m_Weapon;
	private pop_weapon m_POPWeapon;

	public void Init(pop_weapon nPOPWeapon)
	{
		m_POPWeapon = nPOPWeapon;

		scroll_icon_weapon prefab_scroll_icon_weapon = transform.Find("scroll_icon_weapon").GetComponent<scroll_icon_weapon>();
		for (int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i] = Instantiate(prefab_scroll_icon_weapon, prefab_scroll_icon_weapon.transform.parent);
			m_ScrollItem[i].transform.localScale = new Vector3(1, 1, 1);
			m_ScrollItem[i].gameObject.SetActive(true);

			m_ScrollItem[i].Init(nPOPWeapon, i);
		}
		// The template is hidden after cloning, so only the copies show.
		prefab_scroll_icon_weapon.gameObject.SetActive(false);
	}
}
