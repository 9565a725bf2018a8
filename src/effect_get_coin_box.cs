/*
 * Slides a coin box 70 units right along y 435 over 0.5 seconds, with a coin sound at the start
 * and another at the end. It then hides the box and puts it back at its start.
 */
using UnityEngine.UI;
using UnityEngine;

public	class	effect_get_coin_box : MonoBehaviour {
	Vector3		m_DirectStart	= new Vector3(0,   0, 0);
	Vector3		m_DirectEnd		= new Vector3(0, 200, 0);
	Vector3		m_StartPosition	= new Vector3(0, 435, 0);
	Vector3		m_LastPosition	= new Vector3(70, 435, 0);
	Vector3[] path	= new Vector3[4];
	
	public	bool	Make() {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);
			transform.localPosition	= m_StartPosition;

			path[0]	= m_DirectStart;
			path[1]	= m_StartPosition;
			path[2]	= m_LastPosition;
			path[3]	= m_DirectEnd;
			
			MySound.GetInstance().Play("coin");
			LeanTween.moveLocal( gameObject, m_LastPosition, 0.5f).setEaseInOutSine().setOnComplete(() => {
				gameObject.SetActive(false);
				transform.localPosition	= m_StartPosition;
				MySound.GetInstance().Play("coin");
				});

            return true;
        }
		return false;
	}
	public void	Init() {
	}
}
