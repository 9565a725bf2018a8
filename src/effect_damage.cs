/*
 * Floats a damage number 80 units up from (170, 360) over 0.3 seconds, with an optional critical
 * marker, then hides it for reuse. Init must run first to find the Text and the effect_critical
 * child.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_damage : MonoBehaviour {
	Vector3	m_TempVec;
	Vector3	m_PositionEnd;
	const int	EFFECT_HEIGHT		= 80;

	page_field	m_PageField;
	Text		m_TextDamage;
	GameObject	m_Critical;
	
	public	bool	Make(ScottGarland.BigInteger nDamage, bool nCritical ) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_TempVec.x	= 170;
			m_TempVec.y	= 360;
			transform.localPosition	= m_TempVec;
			m_TempVec.y	+= EFFECT_HEIGHT;
			m_PositionEnd	= m_TempVec;

			// The marker is hidden on every call so that a reused object does not keep the
			// previous hit's critical state.
			m_Critical.gameObject.SetActive(false);
			if ( nCritical ) {
				m_Critical.gameObject.SetActive(true);
            }
			m_TextDamage.text = DEF_UTILITY.ShortString(nDamage.ToString());
			
			LeanTween.moveLocal(gameObject, m_PositionEnd, 0.3f).setEaseOutBack()
				.setOnComplete(() => {
					gameObject.SetActive(false);
					m_TempVec.y	-= EFFECT_HEIGHT;
					transform.localPosition	= m_TempVec;
                });
            return true;
        }
		return false;
	}
	public void	Init(page_field nPageField) {
		m_PageField	= nPageField;
		
		m_TextDamage	= transform.GetComponent<Text>();
		m_Critical		= transform.Find("effect_critical").gameObject;
	}
}
