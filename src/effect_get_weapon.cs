/*
 * Flies a collected item along a one-second spline to the slot for its kind, then hides it,
 * restores its start position and has page_field refresh the equipment display. Init must have
 * supplied page_field before the first flight completes.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_weapon : MonoBehaviour {

	Vector3		m_DirectStart	= new Vector3(0, 0, 0);
	Vector3		m_DirectEnd		= new Vector3(0, -100, 0);

	/// <summary>
	/// Goals for the four kinds, placed left to right in enum order along y -255.
	/// </summary>
	Vector3		m_GoalHelmetPosition	= new Vector3(-135, -255, 0);
	Vector3		m_GoalArmorPosition		= new Vector3(-2, -255, 0);
	Vector3		m_GoalShieldPosition	= new Vector3(131, -255, 0);
	Vector3		m_GoalWingPosition		= new Vector3(258, -255, 0);

	Vector3[] m_Path	= new Vector3[5];
	
	page_field		m_PageField;
	
	public	bool	Make(DEF_WEAPON.WEAPON nWeapon, Vector3 nPosStart) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_Path[0]	= m_DirectStart;
			m_Path[1]	= nPosStart;
			// The bend point is the exact midpoint between the start and the kind's goal: from (0,
			// 100) toward the helmet goal it is (-67.5, -77.5).
			switch ( nWeapon ) {
				case DEF_WEAPON.WEAPON.HELMET:
					m_Path[2].x	= nPosStart.x + (m_GoalHelmetPosition.x - nPosStart.x) * 0.5f;
					m_Path[2].y	= nPosStart.y + (m_GoalHelmetPosition.y - nPosStart.y) * 0.5f;
					m_Path[3]	= m_GoalHelmetPosition;
					break;
				case DEF_WEAPON.WEAPON.ARMOR:
					m_Path[2].x	= nPosStart.x + (m_GoalArmorPosition.x - nPosStart.x) * 0.5f;
					m_Path[2].y	= nPosStart.y + (m_GoalArmorPosition.y - nPosStart.y) * 0.5f;
					m_Path[3]	= m_GoalArmorPosition;
					break;
				case DEF_WEAPON.WEAPON.SHIELD:
					m_Path[2].x	= nPosStart.x + (m_GoalShieldPosition.x - nPosStart.x) * 0.5f;
					m_Path[2].y	= nPosStart.y + (m_GoalShieldPosition.y - nPosStart.y) * 0.5f;
					m_Path[3]	= m_GoalShieldPosition;
					break;
				case DEF_WEAPON.WEAPON.WING:
					m_Path[2].x	= nPosStart.x + (m_GoalWingPosition.x - nPosStart.x) * 0.5f;
					m_Path[2].y	= nPosStart.y + (m_GoalWingPosition.y - nPosStart.y) * 0.5f;
					m_Path[3]	= m_GoalWingPosition;
					break;
            }
			// This end control point, 100 units below the origin, only shapes the final stretch of
			// the curve and is not reached.
			m_Path[4]		= m_DirectEnd;
			LeanTween.moveSplineLocal( gameObject, m_Path, 1f).setEaseInOutSine().setOrientToPath2d(true).setOnComplete(() => {
				gameObject.SetActive(false);
				transform.localPosition	= nPosStart;
				m_PageField.RefreshEquipInfo();
				});
			
            return true;
        }
		return false;
	}
	public void	Init(page_field nPageField) {
		m_PageField	= nPageField;
	}
}
