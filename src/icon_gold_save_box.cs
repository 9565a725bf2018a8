/*
 * Shows the saved-gold box: its level, a fill percent with one decimal, a gauge and the gold
 * amount. Init must run before Refresh.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class icon_gold_save_box : MonoBehaviour
{
	StringBuilder	m_TempStr = new StringBuilder();

	Text			m_TextLevel;
	Text			m_TextPercent;
	Image			m_ImageGage;
	Text			m_TextCoin;
	public void Refresh()
	{
		m_TempStr.Remove( 0 , m_TempStr.Length );
		m_TempStr.Append( "LV." );
		m_TempStr.Append( DEF.LEVEL_SAVE_GOLD + 1);
		m_TextLevel.text = m_TempStr.ToString();
		
		// Per-mille with truncating integer division: 1234 of 5000 gives 246, shown below as
		// "24.6%".
		long lGage = DEF.SAVE_GOLD * 1000L / DEF_HERO.GOLD_BOX_MAX;
	
		m_TempStr.Remove( 0 , m_TempStr.Length );
		m_TempStr.Append( lGage / 10 );
		m_TempStr.Append( "." );
		m_TempStr.Append( lGage % 10 );
		m_TempStr.Append( "%" );
		m_TextPercent.text = m_TempStr.ToString();
		
		// Maps the Gage result into the range 0.05 to 0.95, so 0 gives 0.05 and 1 gives 0.95.
		m_ImageGage.fillAmount = DEF_UTILITY.Gage( DEF.SAVE_GOLD , DEF_HERO.GOLD_BOX_MAX ) * 0.9f + 0.05f;
	
		m_TextCoin.text = DEF_UTILITY.GetMoneyText( DEF.SAVE_GOLD );
	}
	public void Init()
	{
		m_TextLevel		= transform.Find( "level" ).GetComponent<Text>();
		m_TextPercent	= transform.Find( "gage" ).Find( "percent" ).GetComponent<Text>();
		m_ImageGage		= transform.Find( "gage" ).Find( "fill"    ).GetComponent<Image>();
		m_TextCoin		= transform.Find( "coin" ).GetComponent<Text>();
	}
}
