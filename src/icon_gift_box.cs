/*
 * Shows one gift entry parsed from a '#'-separated packet and hands the claim back to the owning
 * pop_gift_box when tapped. Init binds the child widgets, so it must run before Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class icon_gift_box : MonoBehaviour
{
	int 				m_Index;
	int					m_Count;
	string				m_Text;  
	string				m_Number;
	pop_gift_box.GIFT	m_Gift; 
	
	pop_gift_box		m_POPGiftBox;
	
	Image				m_IconCoin;
	Image				m_IconJewel;
		
	Text				m_TextCount;
	Text				m_TextMessage;
	
	public void Refresh( string nPacket )
	{
		gameObject.SetActive( true );
		// Expects at least four fields: id, gift type number, count and text; "7#1#500#Hi" gives
		// id "7", (GIFT)1, 500 and "Hi". Too few fields, or a non-numeric type or count, throw.
		string[] fields 	= nPacket.Split('#');
		m_Number		= fields[0];
		m_Gift			= ( pop_gift_box.GIFT )int.Parse( fields[1] );
		m_Count			= int.Parse( fields[2] );
		m_Text			= fields[3];
	
		m_IconCoin.gameObject.SetActive( false );
		m_IconJewel.gameObject.SetActive( false );
			
		// Gift types other than JEWEL and COIN show no icon.
		if( pop_gift_box.GIFT.JEWEL == m_Gift )
		{
			m_IconJewel.gameObject.SetActive( true );
		}
		else if( pop_gift_box.GIFT.COIN == m_Gift )
		{
			m_IconCoin.gameObject.SetActive( true );
		}

		m_TextCount.text = DEF_UTILITY.GetMoneyText( new BigInteger( m_Count ) );
		m_TextMessage.text = m_Text;
	}
	public void Off()
	{
		gameObject.SetActive( false );
	}
	public void OnClick_Get()
	{
		m_POPGiftBox.GetGift( m_Number , m_Count , m_Gift );
		gameObject.SetActive( false );	
	}
	public void Init( pop_gift_box nPOPGiftBox , int nIndex )
	{
		m_POPGiftBox	= nPOPGiftBox;
		m_Index	 		= nIndex;
				
		m_TextMessage	= transform.Find( "title" ).GetComponent<Text>();
		m_IconCoin		= transform.Find( "button" ).Find( "gold"  ).GetComponent<Image>();
		m_IconJewel		= transform.Find( "button" ).Find( "jewel" ).GetComponent<Image>();
		m_TextCount		= transform.Find( "button" ).Find( "count" ).GetComponent<Text>();
	}
}
