/*
 * Runs a popup that manages four equipment slots and five paid upgrades. Init must run first: it
 * finds every label, button and effect by child path and hands this popup to the item grid. Open
 * fills the upgrade rows and selects a slot tab. Each tab switch rebuilds the grid, recomputes the
 * shared DEF.BEST_* values and focuses the grid on the best level. Each upgrade takes two steps:
 * an OnClick_ method checks the balance and passes the kind and cost to page_field.OpenConfirmPOP,
 * then the matching Confirm_ method applies it, charges and saves, while FixedUpdate keeps the
 * balance label and buttons in step with DEF.JEWEL.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using ScottGarland;

public class pop_weapon : MonoBehaviour
{
    /// <summary>
    /// Highlight images for the four slot tabs. Init fills indexes 0 to 3 as helmet, armor, shield,
    /// wing, and RefreshTap indexes this array with the slot cast to int, so the enum values must
    /// line up with that order.
    /// </summary>
    private Image[]			m_TapFocus			= new Image [4];
    /// <summary>
    /// The slot whose tab is selected. Only RefreshTap sets it; Refresh, the bag-size actions and
    /// the item count label read it.
    /// </summary>
    private DEF_WEAPON.WEAPON m_Weapon;
    private page_field		m_PageField;
    private ScrollRect		m_Scroll;
    private list_scroll_icon_weapon m_Grid;
    
    /// <summary>
    /// Labels for the five upgrade rows, in the order start, jump, double jump, get rate, double
    /// get rate; Init finds each one under upgrade_list/&lt;row&gt;/pop.
    /// </summary>
    private Text			m_TextJewel;
    private Text			m_TextStartLevel;
    private Text			m_TextJump2RateLevel;
    private Text			m_TextJump3RateLevel;
    private Text			m_TextGetx2RateLevel;
    private Text			m_TextGetx3RateLevel;
    
    private Text			m_TextStartTitle;
    private Text			m_TextJump2RateTitle;
    private Text			m_TextJump3RateTitle;
    private Text			m_TextGetx2RateTitle;
    private Text			m_TextGetx3RateTitle;
    
    private Text			m_TextStartCoin;
    private Text			m_TextJump2RateCoin;
    private Text			m_TextJump3RateCoin;
    private Text			m_TextGetx2RateCoin;
    private Text			m_TextGetx3RateCoin;

    /// <summary>
    /// Each upgrade row has a buy image and a yet image, and RefreshUpgradeButton shows exactly one
    /// of the pair.
    /// </summary>
    private Image			m_ButtonBuyStart;
    private Image			m_ButtonBuyJumpx2;
    private Image			m_ButtonBuyJumpx3;
    private Image			m_ButtonBuyGetx2;
    private Image			m_ButtonBuyGetx3;
    
    private Image			m_ButtonYetStart;
    private Image			m_ButtonYetJumpx2;
    private Image			m_ButtonYetJumpx3;
    private Image			m_ButtonYetGetx2;
    private Image			m_ButtonYetGetx3;
    
    /// <summary>
    /// Burst effects that the Confirm_ methods play after a successful upgrade; Open switches all
    /// five off.
    /// </summary>
    private ParticleSystem	m_EffectStart;
    private ParticleSystem	m_EffectJump2Rate;
    private ParticleSystem	m_EffectJump3Rate;
    private ParticleSystem	m_EffectGetx2Rate;
    private ParticleSystem	m_EffectGetx3Rate;

    private Text			m_TextDescription;
    private Text			m_ImageTextSize;
    /// <summary>
    /// The bag-size popup and its price label. OnClick_UpgradeSize shows it, and
    /// OnClick_UpgradeSize_Confirm hides it once the balance covers the price.
    /// </summary>
    private Move			m_POPUpgradeBag;
    private Text			m_POPUpgradeBagCash;
    
    /// <summary>
    /// One buffer, reused for the item count label on every tab switch.
    /// </summary>
    private StringBuilder	m_TempStr				= new StringBuilder();

    /// <summary>
    /// The balance last written to m_TextJewel. Starting at -1 makes the first RefreshJewelInfo
    /// write the label for any balance other than -1; after that the label is rewritten only when
    /// DEF.JEWEL changes.
    /// </summary>
    private BigInteger		m_Jewel					= -1;

    /// <summary>
    /// Shows the popup and draws the upgrade rows, balance and buttons before a tab is selected.
    /// Tab selection plays the touch sound and rebuilds the grid.
    /// </summary>
    public void Open( DEF_WEAPON.WEAPON	nWeapon )
    {
        gameObject.SetActive( true );
        
        RefreshUpgradeText();
        RefreshJewelInfo();
        RefreshUpgradeButton();
        
        // There is no default case, so any other value selects no tab and leaves m_Weapon and the
        // grid as they were at the last opening.
        switch( nWeapon )
        {
            case DEF_WEAPON.WEAPON.HELMET	:	OnClick_Helmet();	break;
            case DEF_WEAPON.WEAPON.ARMOR	:	OnClick_Armor();	break;
            case DEF_WEAPON.WEAPON.SHIELD	:	OnClick_Shield();	break;
            case DEF_WEAPON.WEAPON.WING		:	OnClick_Wing();		break;
        }
        
        // The effects are turned off last, so a burst still active from an earlier upgrade is not
        // visible when the popup reopens.
        m_EffectStart		.gameObject.SetActive( false );
        m_EffectJump2Rate	.gameObject.SetActive( false );
        m_EffectJump3Rate	.gameObject.SetActive( false );
        m_EffectGetx2Rate	.gameObject.SetActive( false );
        m_EffectGetx3Rate	.gameObject.SetActive( false );
    }

    /// <summary>
    /// Deactivating the popup also stops the FixedUpdate polling. page_field then redraws equipment
    /// and costume after Refresh may have changed the DEF.BEST_* values.
    /// </summary>
    public void OnClick_Close()
    {
        gameObject.SetActive( false );
        m_PageField.RefreshEquipInfo();
        m_PageField.ChangeCostume();
    }

    /// <summary>
    /// Each tab handler selects its slot through RefreshTap, which also plays the touch sound, then
    /// turns off any grid effect left over from the previous slot.
    /// </summary>
    public void OnClick_Helmet()
    {
        RefreshTap( DEF_WEAPON.WEAPON.HELMET );
        m_Grid.OffEffect();
        
    }

    public void OnClick_Armor()
    {
        RefreshTap( DEF_WEAPON.WEAPON.ARMOR );
        m_Grid.OffEffect();
    }

    public void OnClick_Shield()
    {
        RefreshTap( DEF_WEAPON.WEAPON.SHIELD );
        m_Grid.OffEffect();
    }

    public void OnClick_Wing()
    {
        RefreshTap( DEF_WEAPON.WEAPON.WING );
        m_Grid.OffEffect();
    }

    /// <summary>
    /// Both focus methods display the description string that the grid returns. SetFocusByLevel
    /// picks the entry by level, while SetFocus passes its argument straight to the grid's
    /// SetFocus.
    /// </summary>
    public void SetFocus( int nFocus )
    {
        m_TextDescription.text = m_Grid.SetFocus( nFocus );
    }

    public void SetFocusByLevel( int nLevel )
    {
        m_TextDescription.text = m_Grid.SetFocusByLevel( nLevel );
    }

    public void MakeEffect( int nAssembleLevel )
    {
        m_Grid.MakeEffect( nAssembleLevel );
    }

    /// <summary>
    /// Selects a slot: lights one tab, rebuilds the grid, focuses the best equipped level and
    /// writes the bag usage label. Refresh must run before the focus switch so that DEF.BEST_* hold
    /// current values when they are read.
    /// </summary>
    private void RefreshTap( DEF_WEAPON.WEAPON	nWeapon )
    {
        MySound.GetInstance().Play( "touch" );
        
        m_Weapon	= nWeapon;

        // All four highlights are cleared first so that only the chosen tab stays lit.
        for( int i = 0; i < m_TapFocus.Length; i++ )
        {
            m_TapFocus[i].gameObject.SetActive(false);
        }

        // The cast must give 0 to 3; any other value throws IndexOutOfRangeException.
        m_TapFocus[(int)nWeapon].gameObject.SetActive(true);

        Refresh();
        
        switch( m_Weapon )
        {
            case DEF_WEAPON.WEAPON.HELMET	:	SetFocusByLevel( DEF.BEST_HELMET	);	break;
            case DEF_WEAPON.WEAPON.ARMOR	:	SetFocusByLevel( DEF.BEST_ARMOR		);	break;
            case DEF_WEAPON.WEAPON.SHIELD	:	SetFocusByLevel( DEF.BEST_SHIELD	);	break;
            case DEF_WEAPON.WEAPON.WING		:	SetFocusByLevel( DEF.BEST_WING		);	break;
        }
        
        // Clears the shared buffer before appending. For 7 items in a bag of size 20, the label
        // reads "7 / 20".
        m_TempStr.Remove( 0, m_TempStr.Length );
        m_TempStr.Append( DEF_WEAPON.GET_ITEM_COUNT( m_Weapon )	);
        m_TempStr.Append( " / "									);
        m_TempStr.Append( DEF_WEAPON.BAG_SIZE( m_Weapon )		);
        m_ImageTextSize.text = m_TempStr.ToString();
    }

    /// <summary>
    /// Opens the bag-size popup unless the slot's bag level has reached BAG_LEVEL_MAX; in that case
    /// only an alert is shown. The price label comes from BAG_LEVEL_UP_CASH, which does not depend
    /// on the slot.
    /// </summary>
    public void OnClick_UpgradeSize()
    {
        if( DEF_WEAPON.BAG_LEVEL( m_Weapon ) >= DEF_WEAPON.BAG_LEVEL_MAX )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_BAG_MAX ) );
            return;
        }

        m_POPUpgradeBag			.gameObject.SetActive( true);
        m_POPUpgradeBag			.StartMotion();
        m_POPUpgradeBagCash		.text		= DEF_WEAPON.BAG_LEVEL_UP_CASH.ToString();
    }

    /// <summary>
    /// Commits the bag-size purchase. If DEF.JEWEL is below the price, the popup stays open behind
    /// the alert; a balance exactly equal to the price is accepted.
    /// </summary>
    public void OnClick_UpgradeSize_Confirm()
    {
        if( DEF.JEWEL < DEF_WEAPON.BAG_LEVEL_UP_CASH )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_POPUpgradeBag			.gameObject.SetActive( false);

        // Levels up, charges and saves in that order. RefreshTap on the same slot then rebuilds
        // the grid and rewrites the count / size label with the new bag size.
        DEF_WEAPON.BAG_LEVEL_UP( m_Weapon );
        DEF.USE_JEWEL(-DEF_WEAPON.BAG_LEVEL_UP_CASH);
        DEF.SAVE();

        RefreshTap( m_Weapon );
    }

    /// <summary>
    /// First step of the start upgrade. If the cost is affordable, it is handed to page_field's
    /// confirm popup and nothing is charged here. A cost equal to the balance passes because the
    /// check is strictly greater-than.
    /// </summary>
    public void OnClick_UpgradeStart()
    {
        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.START );

        if( nNeedJewel > DEF.JEWEL )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_PageField.OpenConfirmPOP( DEF_UPGRADE.COSTUME.START, nNeedJewel );
    }

    /// <summary>
    /// Applies the start upgrade. The cost is read before UPGRADE runs, so the charge uses that
    /// price rather than whatever NEED_JEWEL returns after UPGRADE. If UPGRADE returns false,
    /// nothing is played, charged or saved.
    /// </summary>
    public void Confirm_UpgradeStart()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.START );
        
        
        if( DEF_UPGRADE.UPGRADE( DEF_UPGRADE.COSTUME.START ) == true )
        {
            m_EffectStart		.gameObject.SetActive( true );
            m_EffectStart.Play();
            
            // The cost is passed negated, the same sign convention OnClick_UpgradeSize_Confirm
            // uses. SAVE comes after both the upgrade and the charge, then the row labels and the
            // grid are redrawn.
            DEF.USE_JEWEL(0-nNeedJewel);
            DEF.SAVE();
            RefreshUpgradeText();
            Refresh();
        }
    }

    /// <summary>
    /// The same two-step pattern as the start upgrade, for the jump row: check the balance, then
    /// pass the kind and cost to the confirm popup.
    /// </summary>
    public void OnClick_UpgradeJump2Rate()
    {
        MySound.GetInstance().Play( "touch" );
        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.JUMP_RATE );

        if( nNeedJewel > DEF.JEWEL )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_PageField.OpenConfirmPOP( DEF_UPGRADE.COSTUME.JUMP_RATE, nNeedJewel );
    }
    
    /// <summary>
    /// Same order as Confirm_UpgradeStart: read the cost, upgrade, then charge only on success. A
    /// success here redraws only the row labels, not the grid or the DEF.BEST_* values.
    /// </summary>
    public void Confirm_UpgradeJump2Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.JUMP_RATE );

        if( DEF_UPGRADE.UPGRADE( DEF_UPGRADE.COSTUME.JUMP_RATE ) == true )
        {
            m_EffectJump2Rate		.gameObject.SetActive( true );
            m_EffectJump2Rate		.Play();
            
            DEF.USE_JEWEL(0-nNeedJewel);
            DEF.SAVE();
            RefreshUpgradeText();
        }
    }

    /// <summary>
    /// Affordability check for the double jump row, with the same strict comparison as the other
    /// rows.
    /// </summary>
    public void OnClick_UpgradeJump3Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE );
        
        if( nNeedJewel > DEF.JEWEL )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_PageField.OpenConfirmPOP( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE, nNeedJewel );
    }
    
    /// <summary>
    /// Applies the double jump upgrade, charging the cost captured before UPGRADE ran.
    /// </summary>
    public void Confirm_UpgradeJump3Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE );

        if( DEF_UPGRADE.UPGRADE( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE ) == true )
        {
            m_EffectJump3Rate		.gameObject.SetActive( true );
            m_EffectJump3Rate		.Play();
            
            DEF.USE_JEWEL(0-nNeedJewel);
            DEF.SAVE();
            RefreshUpgradeText();
        }
    }

    /// <summary>
    /// Affordability check for the get rate row before the confirm popup opens.
    /// </summary>
    public void OnClick_UpgradeGet2Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.GET_RATE );
        
        if( nNeedJewel > DEF.JEWEL )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_PageField.OpenConfirmPOP( DEF_UPGRADE.COSTUME.GET_RATE, nNeedJewel );
    }

    /// <summary>
    /// Applies the get rate upgrade; a false result from UPGRADE leaves the balance untouched.
    /// </summary>
    public void Confirm_UpgradeGet2Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.GET_RATE );

        if( DEF_UPGRADE.UPGRADE( DEF_UPGRADE.COSTUME.GET_RATE ) == true )
        {
            m_EffectGetx2Rate		.gameObject.SetActive( true );
            m_EffectGetx2Rate		.Play();
            
            DEF.USE_JEWEL(0-nNeedJewel);
            DEF.SAVE();
            RefreshUpgradeText();
        }
    }

    /// <summary>
    /// Affordability check for the double get rate row before the confirm popup opens.
    /// </summary>
    public void OnClick_UpgradeGet3Rate()
    {
        MySound.GetInstance().Play( "touch" );
        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE );
        
        if( nNeedJewel > DEF.JEWEL )
        {
            pop_alert.GetInstance().Open( DEF_Language.GetRealtime( DEF_Language.REALTIME.ALERT_LESS_CASH ) );
            return;
        }
        
        m_PageField.OpenConfirmPOP( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE, nNeedJewel );
    }
    
    /// <summary>
    /// Applies the double get rate upgrade, then plays its row's burst and rewrites the row labels.
    /// </summary>
    public void Confirm_UpgradeGet3Rate()
    {
        MySound.GetInstance().Play( "touch" );

        long	nNeedJewel		= DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE );

        if( DEF_UPGRADE.UPGRADE( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE ) == true )
        {
            m_EffectGetx3Rate		.gameObject.SetActive( true );
            m_EffectGetx3Rate		.Play();
            
            DEF.USE_JEWEL(0-nNeedJewel);
            DEF.SAVE();
            RefreshUpgradeText();
        }
    }

    /// <summary>
    /// Rebuilds the grid for the selected slot. It then recomputes the best equipped level of all
    /// four slots, not only the selected one, into the shared DEF.BEST_* values.
    /// </summary>
    public void Refresh()
    {
        m_Grid.Refresh( m_Weapon );
        DEF.BEST_HELMET	= DEF_WEAPON.EquipLevel( DEF_WEAPON.WEAPON.HELMET );
        DEF.BEST_ARMOR	= DEF_WEAPON.EquipLevel( DEF_WEAPON.WEAPON.ARMOR	);
        DEF.BEST_SHIELD	= DEF_WEAPON.EquipLevel( DEF_WEAPON.WEAPON.SHIELD	);
        DEF.BEST_WING	= DEF_WEAPON.EquipLevel( DEF_WEAPON.WEAPON.WING		);
    }

    /// <summary>
    /// Rewrites the level, title and cost labels of all five rows from DEF_UPGRADE. Costs go
    /// through GetMoneyText, the same formatter as the balance label.
    /// </summary>
    public void RefreshUpgradeText()
    {
        m_TextStartLevel		.text		= DEF_UPGRADE.TEXT_LEVEL( DEF_UPGRADE.COSTUME.START );
        m_TextJump2RateLevel	.text		= DEF_UPGRADE.TEXT_LEVEL( DEF_UPGRADE.COSTUME.JUMP_RATE );
        m_TextJump3RateLevel	.text		= DEF_UPGRADE.TEXT_LEVEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE );
        m_TextGetx2RateLevel	.text		= DEF_UPGRADE.TEXT_LEVEL( DEF_UPGRADE.COSTUME.GET_RATE );
        m_TextGetx3RateLevel	.text		= DEF_UPGRADE.TEXT_LEVEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE );
        
        m_TextStartTitle		.text		= DEF_UPGRADE.TEXT_TITLE( DEF_UPGRADE.COSTUME.START );
        m_TextJump2RateTitle	.text		= DEF_UPGRADE.TEXT_TITLE( DEF_UPGRADE.COSTUME.JUMP_RATE );
        m_TextJump3RateTitle	.text		= DEF_UPGRADE.TEXT_TITLE( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE );
        m_TextGetx2RateTitle	.text		= DEF_UPGRADE.TEXT_TITLE( DEF_UPGRADE.COSTUME.GET_RATE );
        m_TextGetx3RateTitle	.text		= DEF_UPGRADE.TEXT_TITLE( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE );
        
        m_TextStartCoin			.text		= DEF_UTILITY.GetMoneyText( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.START ) );
        m_TextJump2RateCoin		.text		= DEF_UTILITY.GetMoneyText( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.JUMP_RATE ) );
        m_TextJump3RateCoin		.text		= DEF_UTILITY.GetMoneyText( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE ) );
        m_TextGetx2RateCoin		.text		= DEF_UTILITY.GetMoneyText( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.GET_RATE ) );
        m_TextGetx3RateCoin		.text		= DEF_UTILITY.GetMoneyText( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE ) );
        
        int		nLV;
        
        // The stored level is compared with MAX_LEVEL. Once the level reaches or
        // passes the maximum, that upgrade's cost label is hidden.
        nLV	 = DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.START];
        if( DEF_UPGRADE.MAX_LEVEL( DEF_UPGRADE.COSTUME.START ) <= nLV) { DEF_UTILITY.GameObjectSetEnable( m_TextStartCoin.gameObject ,		false); }
        
        nLV	 = DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.JUMP_RATE];
        if( DEF_UPGRADE.MAX_LEVEL( DEF_UPGRADE.COSTUME.JUMP_RATE ) <= nLV) { DEF_UTILITY.GameObjectSetEnable( m_TextJump2RateCoin.gameObject ,	false); }
        
        nLV	 = DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE];
        if( DEF_UPGRADE.MAX_LEVEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE ) <= nLV) { DEF_UTILITY.GameObjectSetEnable( m_TextJump3RateCoin.gameObject ,	false); }
        
        nLV	 = DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.GET_RATE];
        if( DEF_UPGRADE.MAX_LEVEL( DEF_UPGRADE.COSTUME.GET_RATE ) <= nLV) { DEF_UTILITY.GameObjectSetEnable( m_TextGetx2RateCoin.gameObject ,	false); }
        
        nLV	 = DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE];
        if( DEF_UPGRADE.MAX_LEVEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE ) <= nLV) { DEF_UTILITY.GameObjectSetEnable( m_TextGetx3RateCoin.gameObject ,	false); }
    }

    /// <summary>
    /// Must run before Open, the refreshes or any handler, because every field it sets starts null.
    /// Each path is resolved with Transform.Find, which returns null for a missing child, so a
    /// renamed object in the hierarchy shows up here as a NullReferenceException.
    /// </summary>
    public void Init( page_field	nPageField )
    {
        m_PageField				= nPageField;
        
        m_TapFocus[0]		= transform.Find("tap").Find("helmet").Find("focus").GetComponent<Image>();
        m_TapFocus[1]		= transform.Find("tap").Find("armor").Find("focus").GetComponent<Image>();
        m_TapFocus[2]		= transform.Find("tap").Find("shield").Find("focus").GetComponent<Image>();
        m_TapFocus[3]		= transform.Find("tap").Find("wing").Find("focus").GetComponent<Image>();

        m_Scroll			= transform.Find("Scroll View").GetComponent<ScrollRect>();
        // The grid sits under Scroll View/Viewport/Content and receives this popup in its own Init
        // right after it is found.
        m_Grid				= m_Scroll.transform.Find("Viewport").Find("Content").GetComponent<list_scroll_icon_weapon>();
        m_Grid				.Init( this );
        
        m_TextJewel			= transform.Find("jewel").GetComponent<Text>();
        
        m_TextStartLevel	= transform.Find("upgrade_list").Find("start").Find("pop").Find("level").GetComponent<Text>();
        m_TextJump2RateLevel= transform.Find("upgrade_list").Find("jump").Find("pop").Find("level").GetComponent<Text>();
        m_TextJump3RateLevel= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("level").GetComponent<Text>();
        m_TextGetx2RateLevel= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("level").GetComponent<Text>();
        m_TextGetx3RateLevel= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("level").GetComponent<Text>();
        
        m_TextStartTitle	= transform.Find("upgrade_list").Find("start").Find("pop").Find("title").GetComponent<Text>();
        m_TextJump2RateTitle= transform.Find("upgrade_list").Find("jump").Find("pop").Find("title").GetComponent<Text>();
        m_TextJump3RateTitle= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("title").GetComponent<Text>();
        m_TextGetx2RateTitle= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("title").GetComponent<Text>();
        m_TextGetx3RateTitle= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("title").GetComponent<Text>();
        
        m_TextStartCoin		= transform.Find("upgrade_list").Find("start").Find("pop").Find("cash").GetComponent<Text>();
        m_TextJump2RateCoin	= transform.Find("upgrade_list").Find("jump").Find("pop").Find("cash").GetComponent<Text>();
        m_TextJump3RateCoin	= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("cash").GetComponent<Text>();
        m_TextGetx2RateCoin	= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("cash").GetComponent<Text>();
        m_TextGetx3RateCoin	= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("cash").GetComponent<Text>();
        
        m_EffectStart		= transform.Find("upgrade_list").Find("start").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_EffectJump2Rate	= transform.Find("upgrade_list").Find("jump").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_EffectJump3Rate	= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_EffectGetx2Rate	= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        m_EffectGetx3Rate	= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
        
        m_TextDescription	= transform.Find("information").Find("text").GetComponent<Text>();
        m_ImageTextSize		= transform.Find("information").Find("button_max").Find("text").GetComponent<Text>();

        m_ButtonBuyStart	= transform.Find("upgrade_list").Find("start").Find("pop").Find("button_buy").GetComponent<Image>();
        m_ButtonBuyJumpx2	= transform.Find("upgrade_list").Find("jump").Find("pop").Find("button_buy").GetComponent<Image>();
        m_ButtonBuyJumpx3	= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("button_buy").GetComponent<Image>();
        m_ButtonBuyGetx2	= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("button_buy").GetComponent<Image>();
        m_ButtonBuyGetx3	= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("button_buy").GetComponent<Image>();
        
        m_ButtonYetStart	= transform.Find("upgrade_list").Find("start").Find("pop").Find("button_yet").GetComponent<Image>();
        m_ButtonYetJumpx2	= transform.Find("upgrade_list").Find("jump").Find("pop").Find("button_yet").GetComponent<Image>();
        m_ButtonYetJumpx3	= transform.Find("upgrade_list").Find("double_jump").Find("pop").Find("button_yet").GetComponent<Image>();
        m_ButtonYetGetx2	= transform.Find("upgrade_list").Find("get_rate").Find("pop").Find("button_yet").GetComponent<Image>();
        m_ButtonYetGetx3	= transform.Find("upgrade_list").Find("double_get_rate").Find("pop").Find("button_yet").GetComponent<Image>();

        // The bag popup's Move component provides StartMotion; its price label is under
        // button/cash.
        m_POPUpgradeBag		= transform.Find("pop_upgrade_bag").GetComponent<Move>();
        m_POPUpgradeBagCash	= m_POPUpgradeBag.transform.Find("button").Find("cash").GetComponent<Text>();
    }

    /// <summary>
    /// Unity calls this on the fixed timestep only while the popup is active. This keeps the
    /// buttons and the balance in step with DEF.JEWEL changes made anywhere, including the Confirm_
    /// charges.
    /// </summary>
    void FixedUpdate()
    {
        RefreshUpgradeButton();
        RefreshJewelInfo();
    }

    /// <summary>
    /// Compares against the cached value, so the text is formatted only when the balance has
    /// changed.
    /// </summary>
    public void RefreshJewelInfo()
    {
        if( m_Jewel != DEF.JEWEL )
        {
            m_Jewel = DEF.JEWEL;
            m_TextJewel.text		= DEF_UTILITY.GetMoneyText( m_Jewel );
        }
    }

    /// <summary>
    /// Hides all ten images, then shows one per row. It is polled from FixedUpdate, so a row flips
    /// between yet and buy as soon as the balance crosses its cost.
    /// </summary>
    public void RefreshUpgradeButton()
    {
        DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyStart	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyJumpx2	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyJumpx3	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyGetx2	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyGetx3	.gameObject, false);
        
        DEF_UTILITY.GameObjectSetEnable(m_ButtonYetStart	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonYetJumpx2	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonYetJumpx3	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonYetGetx2	.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ButtonYetGetx3	.gameObject, false);

        // Yet is shown when the cost exceeds DEF.JEWEL, otherwise buy. With a cost of 500, a
        // balance of 499 shows yet and a balance of 500 shows buy.
        if( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.START ) > DEF.JEWEL )	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonYetStart	.gameObject, true); }	else	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyStart	.gameObject, true); }
        
        if( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.JUMP_RATE ) > DEF.JEWEL)		{ DEF_UTILITY.GameObjectSetEnable(m_ButtonYetJumpx2	.gameObject, true); }	else	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyJumpx2	.gameObject, true); }
        
        if( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE )	> DEF.JEWEL)	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonYetJumpx3	.gameObject, true); }	else	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyJumpx3	.gameObject, true); }
        
        if( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.GET_RATE )		> DEF.JEWEL)	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonYetGetx2	.gameObject, true); }	else	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyGetx2	.gameObject, true); }
        
        if( DEF_UPGRADE.NEED_JEWEL( DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE )	> DEF.JEWEL)	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonYetGetx3	.gameObject, true); }	else	{ DEF_UTILITY.GameObjectSetEnable(m_ButtonBuyGetx3	.gameObject, true); }
    }
}
