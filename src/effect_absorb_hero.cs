/*
 * Shows a pooled "+amount" label that rises 10 units over half a second and then hides, ready to
 * run again. Init must run before Make because it fetches the Text component.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public	class	effect_absorb_hero : MonoBehaviour {
	Vector3	m_TempVec;
	Vector3	m_PositionEnd;
	const int	EFFECT_HEIGHT		= 10;

	page_field	m_PageField;
	Text		m_Text;

	System.Text.StringBuilder m_TempStr  = new System.Text.StringBuilder();
	/// <summary>
	/// Returns false and does nothing while the object is active, so a caller can try another
	/// instance. m_TempVec holds the end position until the completion handler moves it back to the
	/// start.
	/// </summary>
	public	bool	Make(long nHP) {
		if ( !this.gameObject.activeSelf ) {
			this.gameObject.SetActive(true);

			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append("+");
			m_TempStr.Append(DEF_UTILITY.ShortString(nHP.ToString()));
			m_Text.text	= m_TempStr.ToString();

			m_TempVec.x	= -180;
			m_TempVec.y	= 580;
			transform.localPosition	= m_TempVec;
			m_TempVec.y	+= EFFECT_HEIGHT;
			m_PositionEnd	= m_TempVec;
			
			LeanTween.moveLocal(gameObject, m_PositionEnd, 0.5f).setEaseOutBack()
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
