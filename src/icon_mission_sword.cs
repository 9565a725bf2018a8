/*
 * Shows one sword-milestone mission row and lets the player claim its gold reward. A row counts as
 * reached when its index is at most DEF.BEST_SWORD, and rows below DEF.MISSION_SWORD count as
 * claimed, so rewards are claimed in index order. A claim updates DEF, saves, then asks
 * pop_mission to refresh rows and start effects; StartEffect then plays particles on the row just
 * claimed. Init must run before the other methods.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class icon_mission_sword : MonoBehaviour
{
	int					 	m_Index;
	pop_mission				m_POPMission;
	BigInteger 				m_RewardGold;
	
	Image					m_UIIconOn;
	Image					m_UIIconOff;
		
	Text					m_UILevel;
	
	Image					m_UIButton;
	Image					m_UIButtonSuccess;
		
	Image					m_UIButtonImage;
	Text					m_UIGold;
	
	ParticleSystem 			m_Particle;
	
	Color					m_ColorPink = new Color( 255.0f/255.0f , 0.0f/255.0f , 94.0f/255.0f , 255.0f/255.0f );	
	Color					m_ColorGray = new Color( 70.0f/255.0f , 70.0f/255.0f , 70.0f/255.0f , 255.0f/255.0f );	
	
	StringBuilder			m_TempStr = new StringBuilder();

	public void Refresh()
	{
		m_Particle.gameObject.SetActive( false );
		
		m_TempStr.Remove( 0 , m_TempStr.Length );
		m_TempStr.Append( "+" );
		m_TempStr.Append( m_Index + 1 );
		m_UILevel.text		= m_TempStr.ToString();
		m_RewardGold		= DEF_Balance.SWORD_MISSON_REWARD( m_Index );
		m_UIGold.text		= DEF.GetMoneyText( m_RewardGold );
		
		m_UIIconOn.gameObject.SetActive( false );
		m_UIIconOff.gameObject.SetActive( false );
		
		// Reached: the level shows full color; the claim button shows only if this index is not
		// yet claimed, otherwise the success mark shows with the gold dimmed (alpha 80 of 255).
		if( m_Index <= DEF.BEST_SWORD )
		{
			m_UIButtonImage.enabled = true;
			
			m_UIIconOn.gameObject.SetActive( true );
			DEF_UTILITY.SetTextColor( m_UILevel , 255.0f , 255.0f , 255.0f , 255.0f );
			
			m_UIButton.gameObject.SetActive( false );
			m_UIButtonSuccess.gameObject.SetActive( false );
			
			if( DEF.MISSION_SWORD > m_Index )
			{
				m_UIButtonSuccess.gameObject.SetActive( true );
				DEF_UTILITY.SetTextColor( m_UIGold , 255.0f , 255.0f , 255.0f , 80.0f );
			}
			else
			{
				m_UIButton.gameObject.SetActive( true );
				DEF_UTILITY.SetTextColor( m_UIGold , 255.0f , 255.0f , 255.0f , 255.0f );
			}
		}
		else
		{
			// Not reached: the button is shown but its image is hidden, and the level text is
			// dimmed.
			m_UIButtonImage.enabled = false;
			
			m_UIIconOff.gameObject.SetActive( true );
			DEF_UTILITY.SetTextColor( m_UILevel , 255.0f , 255.0f , 255.0f , 80.0f );
			
			m_UIButton.gameObject.SetActive( true );
			m_UIButtonSuccess.gameObject.SetActive( false );	
		}
	}
	public void OnClick_Reward()
	{
		// Only the reached milestone next in turn can be claimed; clicks on other rows do nothing.
		if( m_Index <= DEF.BEST_SWORD && m_Index == DEF.MISSION_SWORD )
		{
			MySound.GetInstance().Play( "touch" );
			// The counter increments before saving so the saved state includes the claim, and
			// before the refresh so this row redraws as claimed.
			DEF.USE_JEWEL( m_RewardGold );
			DEF.MISSION_SWORD++;
			DEF.SAVE();
			
			m_POPMission.RefreshMission();
			m_POPMission.StartEffect();
		}
	}
	public void StartEffect()
	{
		// After a claim, MISSION_SWORD already points one past the claimed index: claiming index 3
		// moves it to 4, so only row 3 plays.
		if( m_Index + 1 == DEF.MISSION_SWORD )
		{
			m_Particle.gameObject.SetActive( true );
			m_Particle.Play();
		}
	}
	public void Init( pop_mission nPOPMission , int nIndex )
	{
		m_Index			= nIndex;
		m_POPMission	= nPOPMission;
		
		m_UIIconOn		= transform.Find( "icon" ).Find( "on" ).GetComponent<Image>();
		m_UIIconOff		= transform.Find( "icon" ).Find( "off" ).GetComponent<Image>();
		
		m_UILevel		= transform.Find( "level" ).GetComponent<Text>();
		
		m_UIButton		= transform.Find( "button" ).GetComponent<Image>();
		m_UIButtonSuccess		= transform.Find( "button_success" ).GetComponent<Image>();
		
		m_UIButtonImage	= m_UIButton.transform.Find( "image" ).GetComponent<Image>();
		m_UIGold		= m_UIButton.transform.Find( "gold" ).GetComponent<Text>();
		
		m_Particle		= transform.Find( "MagicExplosionBlue" ).GetComponent<ParticleSystem>();
		m_Particle.gameObject.SetActive( false );
		m_UIIconOn.sprite	= DEF_Sprite.gImageSword[ m_Index ];
		m_UIIconOff.sprite 	= DEF_Sprite.gImageSword[ m_Index ];
		m_UIIconOn.SetNativeSize();
		m_UIIconOff.SetNativeSize();
	}
	
	void FixedUpdate() 
	{
		// Deactivates the particle object once playback ends or pauses, until StartEffect turns it
		// on again.
		if( m_Particle.isStopped || m_Particle.isPaused )
		{
			m_Particle.gameObject.SetActive( false );
		}
    }
}
