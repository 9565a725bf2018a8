/*
 * Flies a coin along a curved spline from a start point to the gold display at (210, 685), then
 * hides it and asks page_field to refresh the gold box.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_coin : MonoBehaviour {
	Vector3		m_DirectStart	= new Vector3(0,   0, 0);
	Vector3		m_DirectEnd		= new Vector3(0, 200, 0);
	Vector3		m_LastPosition	= new Vector3(210, 685, 0);

	public	Transform	Pos1;
	public	Transform	Pos2;
	public	Transform	Pos3;
	public	Transform	Pos4;
	public	Transform	Pos5;
	Vector3		m_MiddlePosition;
	Vector3[] path	= new Vector3[5];
	
	page_field		m_PageField;
	
	public	bool	Make(long nCount, Vector3 nPosStart) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);
			
			// LeanTween splines use the first and last points only to shape the ends, so the coin
			// travels start, bend, target. The bend sits 100 units right of the start and 60% of
			// the way up: from y 100 it lies at 100 + 585 × 0.6 = 451.
			path[0]	= m_DirectStart;
			path[1]	= nPosStart;
			path[2].x	= nPosStart.x + 100;
			path[2].y	= nPosStart.y + (m_LastPosition.y - nPosStart.y) * 0.6f;
			path[3]	= m_LastPosition;
			path[4]	= m_DirectEnd;
			LeanTween.moveSplineLocal( gameObject, path, 0.8f).setEaseInOutSine().setOrientToPath2d(true).setOnComplete(() => {
				gameObject.SetActive(false);
				transform.localPosition	= nPosStart;
				m_PageField.RefreshGoldSaveBox();
				});
			

            return true;
        }
		return false;
	}
	public void	Init(page_field nPageField) {
		m_PageField	= nPageField;
	}
}
