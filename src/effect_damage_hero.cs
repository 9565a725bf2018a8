/*
 * Floats the hero's damage number 80 units up from (-160, 360) over 0.3 seconds, then hides it and
 * moves it back to the start. Make refuses while an earlier run is still active, and Init must
 * first supply the Text component.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_damage_hero : MonoBehaviour {
	Vector3	m_TempVec;
	Vector3	m_PositionEnd;
	const int	EFFECT_HEIGHT		= 80;

	page_field	m_PageField;
	Text		m_TextDamage;
	
	public	bool	Make(long nDamage) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_TempVec.x	= -160;
			m_TempVec.y	= 360;
			transform.localPosition	= m_TempVec;
			m_TempVec.y	+= EFFECT_HEIGHT;
			m_PositionEnd	= m_TempVec;

			m_TextDamage.text	= DEF_UTILITY.ShortString(nDamage.ToString());
			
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
		m_PageField		= nPageField;
		m_TextDamage	= transform.GetComponent<Text>();
	}
}
