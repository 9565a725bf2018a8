/*
 * Shows a coin count that drifts 80 units up from (200, 380) over 1.5 seconds and then hides. It
 * restores its start position so the pooled object can run again.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_coin_count : MonoBehaviour {
	Vector3	m_TempVec;
	Vector3	m_PositionEnd;
	const int	EFFECT_HEIGHT		= 80;

	page_field	m_PageField;
	Text		m_Text;
	
	public	bool	Make(int nCoin) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_TempVec.x	= 200;
			m_TempVec.y	= 380;
			transform.localPosition	= m_TempVec;
			m_TempVec.y	+= EFFECT_HEIGHT;
			m_PositionEnd	= m_TempVec;

			m_Text.text		= nCoin.ToString();

			LeanTween.moveLocal(gameObject, m_PositionEnd, 1.5f).setEaseOutSine()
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
		m_Text		= transform.GetComponent<Text>();
	}
}
