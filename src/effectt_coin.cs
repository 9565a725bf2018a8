/*
 * Shows a coin count at (-111, 363) that rises without a tween, moved by FixedUpdate while the
 * object is active. It hides itself after 31 steps, and Init must run first to hide it and fetch
 * the Text.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effectt_coin : MonoBehaviour {
	Text	m_UICount;
	Vector3	m_TempVec;
	int		m_Timer;
	
	public	bool	Make(int nCoin) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_Timer	= 0;
			m_TempVec.Set(-111, 363, 0);
			transform.localPosition	= m_TempVec;
			
			m_UICount.text	= nCoin.ToString();
			return true;
        }
		return false;
	}
	public void	Init() {
		this.gameObject.SetActive(false);
		m_UICount	= transform.GetComponent<Text>();
	}
	void FixedUpdate () {
		m_Timer++;
		// The rise per step falls from 1.9 by 0.1 to a floor of 0.5 at step 15, so the 31 steps
		// move the label 26 units in all.
		float	fValue	= 2f - m_Timer * 0.1f;
		fValue	= fValue < 0.5f ? 0.5f : fValue;
		m_TempVec	= transform.localPosition;
		m_TempVec.y	+= fValue;
		transform.localPosition	= m_TempVec;
			
		if ( m_Timer > 30 ) {
			gameObject.SetActive(false);
		}
	}
}
