/*
 * Shows one ring slot with its count. Init binds the children under "back" and sets the sprite for
 * the index. Refresh hides the slot for a count of 0 or less, or shows it and schedules a
 * staggered flash, and FixedUpdate counts fixed steps to play it. Init must run before Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class icon_ring : MonoBehaviour
{
	int					m_Index;
	int					m_EffectTimer;
	/// <summary>
	/// UI変数
	/// </summary>
	Image				m_ImageIcon;
	Image				m_ImageEffect;

	Text				m_TextCount;
	Text				m_TextLevel;
	
	Move				m_Motion;
	
	public bool Refresh( int nCount , int nOffset )
	{
		if( nCount <= 0 )
		{
			gameObject.SetActive( false );
			return false;
		}
		gameObject.SetActive( true );
		
		m_Motion.gameObject.SetActive( false );
		
		DEF_UTILITY.SetImageColor( m_ImageEffect , 255.0f , 255.0f , 255.0f , 0.0f );
		
		// Offset 0 waits 10 fixed steps, and offset 1 waits 20.
		m_EffectTimer = -( nOffset + 1 ) * 10;
		
		m_TextCount.text = nCount.ToString();
		
		return true;
	}
	public void Init( int nIndex )
	{
		m_Index 		= nIndex;
		m_Motion		= transform.Find( "back" ).GetComponent<Move>();
		
		m_ImageIcon		= transform.Find( "back" ).Find( "icon" ).GetComponent<Image>();
		m_TextCount		= transform.Find( "back" ).Find( "count" ).GetComponent<Text>();
		
		m_ImageEffect	= transform.Find( "back" ).Find( "effect" ).GetComponent<Image>();
		
		m_ImageIcon.sprite	=  DEF_Sprite.gImageRing[m_Index];
		m_ImageIcon.SetNativeSize();
	}
	void FixedUpdate()
	{		
		m_EffectTimer++;

		if( 0 <= m_EffectTimer )
		{
			if( 0 == m_EffectTimer )
			{
				DEF_UTILITY.GameObjectSetEnable( m_Motion.gameObject  , true );
				m_Motion.StartMotion();
			}
			
			// Alpha rises from 0 to 190 over steps 0-19, then falls from 35 to 16 over steps 20-39
			// and stays there.
			if( m_EffectTimer < 20 )
			{
				int nAlpha = m_EffectTimer * 10;
				DEF_UTILITY.SetImageColor( m_ImageEffect , 255.0f , 255.0f , 255.0f , nAlpha );
			}
			else if( m_EffectTimer < 40 )
			{
				int nAlpha = 255 - m_EffectTimer - 200;
				if( nAlpha < 0 )
				{
					nAlpha = 0;
				}
				DEF_UTILITY.SetImageColor( m_ImageEffect , 255.0f , 255.0f , 255.0f , nAlpha );
			}
		}
	}
}
