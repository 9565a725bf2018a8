/*
 * Shows one emblem slot. Init binds the child widgets under "back" and sets the sprite for its
 * index. Refresh shows or hides the slot by count and schedules a flash, and FixedUpdate plays
 * that flash. Init must run before Refresh, since Refresh uses the bound widgets.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class icon_emblem : MonoBehaviour
{
	StringBuilder		m_TempStr = new StringBuilder();

	int				m_Index;
	int				m_EffectTimer;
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
		
		// A negative start delays the flash by (offset+1)*10 fixed steps, so slots stagger; offset
		// 2 gives -30, which starts the flash 30 steps later.
		m_EffectTimer = -( nOffset + 1 ) * 10;
		
		m_TextCount.text = nCount.ToString();
		
		// Clears the reused builder; the label becomes a rich-text colored "LV.n", where n is one
		// above the index.
		m_TempStr.Remove( 0 , m_TempStr.Length );
		m_TempStr.Append( "<color=#" );
		m_TempStr.Append( DEF_Emblem.LEVEL_COLOR_STRING( m_Index ) );
		m_TempStr.Append( ">" );
		m_TempStr.Append( "LV." );
		m_TempStr.Append( m_Index + 1 );
		m_TempStr.Append( "</color>" );
		m_TextLevel.text = m_TempStr.ToString();
			
		return true;
	}
	public void Init( int nIndex )
	{
		m_Index	 		= nIndex;
		
		m_Motion		= transform.Find( "back" ).GetComponent<Move>();
		
		m_ImageIcon		= transform.Find( "back" ).Find( "icon" ).GetComponent<Image>();
		m_TextCount		= transform.Find( "back" ).Find( "count" ).GetComponent<Text>();
		
		m_TextLevel		= transform.Find( "back" ).Find( "level" ).GetComponent<Text>();
		
		m_ImageEffect	= transform.Find( "back" ).Find( "effect" ).GetComponent<Image>();
		
		m_ImageIcon.sprite	=  DEF_Sprite.gImageEmblem[m_Index];
		m_ImageIcon.SetNativeSize();
	}
	void FixedUpdate()
	{		
		m_EffectTimer++;

		if( 0 <= m_EffectTimer )
		{
			// Runs once, when the delay ends, showing and starting the motion.
			if( 0 == m_EffectTimer )
			{
				DEF_UTILITY.GameObjectSetEnable( m_Motion.gameObject  , true );
				m_Motion.StartMotion();
			}
			
			if( m_EffectTimer < 20 )
			{
				// Fades in: step 19 gives 190.
				int nAlpha = m_EffectTimer * 10;
				DEF_UTILITY.SetImageColor( m_ImageEffect , 255.0f , 255.0f , 255.0f , nAlpha );
			}
			else if( m_EffectTimer < 40 )
			{
				// Fades from 35 at step 20 down to 16 at step 39; after step 39 the alpha stays
				// where it was.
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
