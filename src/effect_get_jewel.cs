/*
 * Flies a jewel along a 1.2-second spline to (206, 633), then hides it, restores its start
 * position and has page_field refresh the jewel display.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_jewel : MonoBehaviour {
	Vector3		m_DirectStart	= new Vector3(0,   0, 0);
	Vector3		m_DirectEnd		= new Vector3(0, 200, 0);
	Vector3		m_LastPosition	= new Vector3(206, 633, 0);

	Vector3[] m_Path	= new Vector3[5];
	
	page_field		m_PageField;
	
	public	bool	Make(long nCount, Vector3 nPosStart) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);
			
			m_Path[0]	= m_DirectStart;
			m_Path[1]	= nPosStart;
			// The bend sits 50 units right of the start and halfway up toward the target: from y
			// 133 it lies at 133 + 500 × 0.5 = 383.
			m_Path[2].x	= nPosStart.x + 50;
			m_Path[2].y	= nPosStart.y + (m_LastPosition.y - nPosStart.y) * 0.5f;
			m_Path[3]	= m_LastPosition;
			m_Path[4]	= m_DirectEnd;
			
			LeanTween.moveSplineLocal( gameObject, m_Path, 1.2f).setEaseInOutSine().setOrientToPath2d(true).setOnComplete(() => {
				gameObject.SetActive(false);
				transform.localPosition	= nPosStart;
				m_PageField.RefreshJewelInfo();
				});
			
            return true;
        }
		return false;
	}
	public void	Init(page_field nPageField) {
		m_PageField	= nPageField;
	}
}
