/*
 * Sends an amount label along a one-second spline to (-170, 255), then hides it and calls
 * page_field.DrainMonsterHP. The drain therefore happens only after the flight ends, and Init must
 * have supplied both page_field and the Text component.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_hp : MonoBehaviour {
	Vector3		m_DirectStart	= new Vector3(0, 0, 0);
	Vector3		m_DirectEnd		= new Vector3(0, 0, 0);
	Vector3		m_LastPosition	= new Vector3(-170, 255, 0);

	Vector3[] m_Path	= new Vector3[5];
	
	page_field		m_PageField;
	Text			m_Text;
	
	public	bool	Make(long nCount, Vector3 nPosStart) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);
			
			m_Path[0]	= m_DirectStart;
			m_Path[1]	= nPosStart;
			// The bend lies halfway across and 30 units above the start, which gives a shallow
			// arc; both end control points are the origin.
			m_Path[2].x	= nPosStart.x + (m_LastPosition.x - nPosStart.x) * 0.5f;
			m_Path[2].y	= nPosStart.y + 30;
			m_Path[3]	= m_LastPosition;
			m_Path[4]	= m_DirectEnd;
			
			m_Text.text = DEF_UTILITY.GetMoneyText(nCount);

			LeanTween.moveSplineLocal( gameObject, m_Path, 1f).setEaseInOutSine().setOrientToPath2d(true).setOnComplete(() => {
				gameObject.SetActive(false);
				transform.localPosition	= nPosStart;
				m_PageField.DrainMonsterHP();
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
