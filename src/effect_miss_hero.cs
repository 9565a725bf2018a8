/*
 * Pops a miss marker 80 units up from (-160, 360), the point the hero's damage number also uses,
 * over 0.3 seconds. It then hides the marker and moves it back for reuse.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_miss_hero : MonoBehaviour {
	Vector3	m_TempVec;
	Vector3	m_PositionEnd;
	const int	EFFECT_HEIGHT		= 80;

	page_field	m_PageField;
	
	public	bool	Make() {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_TempVec.x	= -160;
			m_TempVec.y	= 360;
			transform.localPosition	= m_TempVec;
			m_TempVec.y	+= EFFECT_HEIGHT;
			m_PositionEnd	= m_TempVec;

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
	}
}
