/*
 * Drives the sword-upgrade screen. Init caches every UI child by path, and Open resets the run to
 * the starting level. Refresh then redraws icons, prices, success odds, the level-jump offer,
 * buttons, progress dots and gauges from m_GoCount and the saved DEF values. OnClick_Go rolls
 * against the success chance: a success advances m_GoCount, while a failure plays an effect and
 * opens the fail result half a second later; OnClick_Stop opens the sell result instead.
 * OnClick_Result and OnClick_Continue credit the shown reward, update the best sword and save.
 * Rewarded ads are requested by button handlers, and their outcomes arrive through the public
 * static flags, which FixedUpdate polls each tick along with the skill countdowns and currency
 * labels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ScottGarland;

//////////////////////////////////////////////////////////////////////////////////////////
// Page - Game 
//////////////////////////////////////////////////////////////////////////////////////////
public class page_game : MonoBehaviour
{
	//////////////////////////////////////////////////////////////////////////////////////////
	// Data
	//////////////////////////////////////////////////////////////////////////////////////////
	private bool m_AlreadyRetry = false;
	/// <summary>
	/// Set when a more-chance reward is granted; it makes the next OnClick_Go succeed regardless of
	/// the roll and is then cleared. m_AlreadyRetry above limits the continue offer to once per
	/// run: it is set when the continue ad is requested and cleared in Open.
	/// </summary>
	private bool m_AfterVideo = false;
	/// <summary>
	/// Reward signals reachable from outside this class. Each handler clears its flag before
	/// requesting an ad, and FixedUpdate or CheckVideoResult applies the reward once when the flag
	/// becomes true, clearing it again.
	/// </summary>
	public static bool gLevelJump = false;
	public static bool gMoreChance = false;
	public static bool gSkillSell = false;
	public static bool gSkillFail = false;

	/// <summary>
	/// Levels gained above DEF_Balance.GET_START_LEVEL in the current run. The current sword index
	/// is GET_START_LEVEL + m_GoCount, and labels show that index plus one.
	/// </summary>
	private int m_GoCount = 0;
	/// <summary>
	/// Rewards computed by Refresh for the current level and credited later by OnClick_Result or
	/// OnClick_Continue, so they hold whatever the last Refresh produced.
	/// </summary>
	private BigInteger m_SellCoin = new BigInteger();
	private BigInteger m_SellStone = new BigInteger();
	private BigInteger m_FailCoin = new BigInteger();

	//////////////////////////////////////////////////////////////////////////////////////////
	// Data
	//////////////////////////////////////////////////////////////////////////////////////////
	RootInit m_Root = null;

	//////////////////////////////////////////////////////////////////////////////////////////
	// 페이지 구조 
	//////////////////////////////////////////////////////////////////////////////////////////
	private Move m_POPMotion = null;

	private SpriteRenderer m_ImageIcon = null;
	private Image m_ImageIconBefore = null;
	private SpriteRenderer m_ImageIconAfter = null;

	private SpriteRenderer m_ImageIconBest = null;
	private Text m_TextIconAfterLevel = null;
	private Text m_TextName = null;
	private Text m_TextNameBest = null;

	private Text m_TextCoin = null;
	private Text m_TextJewel = null;

	private Text m_TextBest = null;

	private Move m_POPResult = null;
	private Image m_POPResultSell = null;
	private Image m_POPResultFail = null;
	private Image m_POPResultContinue = null;
	private Image m_POPResultButtonOK = null;
	private Image m_POPResultButtonContinue = null;
	private Image m_POPResultButtonContinueSkip = null;
	private Text m_POPResultSellCoin = null;
	private Text m_POPResultSellStone = null;
	private Text m_POPResultFailCoin = null;
	private Text m_POPResultSellBonus = null;
	private Text m_POPResultFailBonus = null;

	private Image m_ButtonGO = null;
	private Image m_ButtonSell = null;
	private Image m_ButtonEquip = null;

	private GameObject m_POBonus = null;
	private Text m_BonusJewel = null;
	private Image m_BonusNowSword = null;
	private SpriteRenderer m_ImageBonusSwordIcon = null;
	private Text m_TextBonusSwordLevel = null;
	private Text m_TextBonusLevel = null;
	private Image m_ImageBonusSkip = null;
	private Text m_TextNormalLevel = null;

	private ParticleSystem m_SuccessEffect = null;
	private ParticleSystem m_FailEffect = null;

	/// <summary>
	/// Indexed as assigned in Init: 0 is the sell price, 1 the fail bonus and 2 the success chance.
	/// </summary>
	private Text[] m_TextValue = new Text[3];

	private StringBuilder m_TempStr = new StringBuilder();
	private ParticleSystem[] m_SellEffect = new ParticleSystem[4];

	private Image m_ImageGage = null;
	private Image m_ImageGageBest = null;
	private Image m_Grid = null;
	/// <summary>
	/// Progress dots. Init binds children named 1 to 20, and Refresh shows one dot per reachable
	/// level, capped at these 20.
	/// </summary>
	private Image[] m_UINavi = new Image[20];

	/// <summary>
	/// Last gold value written to m_TextCoin. Starting at -1 makes the first comparison in
	/// FixedUpdate differ for any non-negative gold, so the label is written on the first tick.
	/// </summary>
	private BigInteger m_Coin = new BigInteger(-1);
	private BigInteger tCoinGab = new BigInteger(1);
	private BigInteger m_CoinShow = new BigInteger(-1);

	private Text m_TimeSkillSell = null;
	private Text m_TimeSkillFail = null;
	private Image m_ButtonSkillSell = null;
	private Image m_ButtonSkillFail = null;

	private Move m_POPSkill = null;
	private Text m_POPSkillTextSell = null;
	private Text m_POPSkillTextFail = null;

	private Color m_ColorFocus = new Color(255, 0, 208, 255 / 255.0f);
	private Color m_ColorElse = new Color(0, 0, 0, 0.3f);

	/// <summary>
	/// Accumulates frame time in UpdateSkillTime. Each 0.1 seconds bumps m_Frame01Count, and every
	/// tenth bump (about one second) ticks the skill timers.
	/// </summary>
	private float m_Frame01 = 0;
	private int m_Frame01Count = 0;
	private string m_Time = null;

	//////////////////////////////////////////////////////////////////////////////////////////
	// 페이지 열기 
	//////////////////////////////////////////////////////////////////////////////////////////
	public void Open()
	{
		m_CoinShow = DEF.GOLD;
		m_AlreadyRetry = false;
		m_POPMotion.StartMotion();

		// Resets the run to the starting level and hides every effect so nothing from a previous
		// run keeps playing; Clear removes particles already emitted.
		m_GoCount = 0;
		m_SuccessEffect.gameObject.SetActive(false);
		m_SuccessEffect.Clear();
		m_FailEffect.gameObject.SetActive(false);
		m_FailEffect.Clear();

		for ( int i = 0; i < m_SellEffect.Length; i++ )
		{
			m_SellEffect[i].gameObject.SetActive(false);
			m_SellEffect[i].Clear();
		}	
		Refresh();

		// Logs an event tagged with the best sword level reached so far.
		MyTapjoy.GetInstance().Log("MAKE", "SWORD+" + DEF.BEST_SWORD, DEF.BEST_SWORD.ToString());
	}

	private Vector3 m_TempVec;
	/// <summary>
	/// Rebuilds all state-dependent UI from m_GoCount and the DEF values, and recomputes the sell
	/// and fail rewards; it is called after every change to m_GoCount and after a skill is granted.
	/// For example, with GET_START_LEVEL 0 and m_GoCount 3, the current icon is sprite 3 labelled
	/// +4 and the next icon is sprite 4 labelled +5.
	/// </summary>
	public void Refresh(  )
	{
		// Sword
		m_ImageIcon.gameObject.SetActive(true);
		m_ImageIcon.sprite = DEF_Sprite.gImageSword[DEF_Balance.GET_START_LEVEL + m_GoCount];

		m_ImageIconAfter.gameObject.SetActive(true);
		m_ImageIconBefore.gameObject.SetActive(false);
		m_ImageIconAfter.sprite = DEF_Sprite.gImageSword[DEF_Balance.GET_START_LEVEL + m_GoCount + 1];
		// The next sword is drawn black when its index is above the best ever reached.
		if ( DEF_Balance.GET_START_LEVEL + m_GoCount + 1 > DEF.BEST_SWORD )
		{
			m_ImageIconAfter.color = Color.black;
		}
		else
		{
			m_ImageIconAfter.color = Color.white;
		}
		

		// m_TempStr is reused for each label, so clearing it first keeps the previous text from
		// being appended to.
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(  "+" + ( DEF_Balance.GET_START_LEVEL + m_GoCount + 2 ) );
		m_TextIconAfterLevel.text = m_TempStr.ToString();

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(  "+" + ( DEF_Balance.GET_START_LEVEL + m_GoCount + 1 ) );
		m_TextName.text = m_TempStr.ToString();

		m_ImageIconBest.sprite = DEF_Sprite.gImageSword[DEF.BEST_SWORD];
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(  "+" + ( DEF.BEST_SWORD + 1 ) );
		m_TextNameBest.text = m_TempStr.ToString();

		m_SellCoin = DEF_Balance.GET_SELL_PRICE( DEF_Balance.GET_START_LEVEL + m_GoCount, m_GoCount );
		m_SellStone = DEF_Balance.GET_SELL_PRICE_STONE( DEF_Balance.GET_START_LEVEL + m_GoCount, m_GoCount );
		// While a skill timer is running, its reward is five times the base value. The multiplier
		// applies only to values computed here, so Refresh is rerun when a timer starts.
		if ( DEF.SKILL_SELL_TIME > 0 )
		{
			m_SellCoin *= 5;
		}
		m_FailCoin = DEF_Balance.GET_FAIL_BONUS( DEF_Balance.GET_START_LEVEL + m_GoCount );
		if ( DEF.SKILL_FAIL_TIME > 0 )
		{
			m_FailCoin *= 5;
		}
		

		m_TextValue[0].text = DEF.GetMoneyText(m_SellCoin);
		m_TextValue[1].text = DEF.GetMoneyText(m_FailCoin);

		m_POPResultSellCoin.text = DEF.GetMoneyText(m_SellCoin);
		m_POPResultSellStone.text = DEF.GetMoneyText(m_SellStone);

		m_POPResultFailCoin.text = DEF.GetMoneyText(m_FailCoin);

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append( "+" + ( DEF_Balance.GET_ABILITY_SELL_PRICE() + DEF_Balance.GET_ABILITY_BEST_SWORD_SELL_PRICE() ) + "%" );
		m_POPResultSellBonus.text = m_TempStr.ToString();

		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append( "+" + ( DEF_Balance.GET_ABILITY_FAIL_BONUS() + DEF_Balance.GET_ABILITY_BEST_SWORD_FAIL_BONUS() ) + "%" );
		m_POPResultFailBonus.text = m_TempStr.ToString();
		// The success chance is in hundredths of a percent: 7550 is shown as 75.50%, from 7550 /
		// 100 = 75 and 7550 % 100 = 50 padded to two digits.
		int nVal = DEF_Balance.GET_SUCCESS_PERCENT(m_GoCount);
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(string.Format("{0:N0}", nVal / 100) + "."
			+ string.Format("{0:00}", nVal % 100) + "%");
		m_TextValue[2].text = m_TempStr.ToString();

		m_POBonus.gameObject.SetActive(false);
		
		// 레벨 점프 활성화 
		if ( m_GoCount == 0 && DEF.BEST_SWORD - DEF_Balance.GET_START_LEVEL >= 7 )
		{
			// The level-jump offer appears only at the start of a run, when the best sword is at
			// least seven levels above the starting level. It previews sword index GET_START_LEVEL
			// + 7, labelled +(GET_START_LEVEL + 8), next to the current sword.
			m_POBonus.gameObject.SetActive(true);
			m_BonusJewel.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);
			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append(  "+" + ( DEF_Balance.GET_START_LEVEL + m_GoCount + 1 + 7 ) );
			m_TextBonusSwordLevel.text = m_TempStr.ToString();
			m_ImageBonusSwordIcon.sprite = DEF_Sprite.gImageSword[DEF_Balance.GET_START_LEVEL + m_GoCount + 7];
			
			
			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append(  "+" + ( DEF_Balance.GET_START_LEVEL + m_GoCount + 1 + 7 ) );
			m_TextBonusLevel.text = m_TempStr.ToString();
			m_ImageBonusSkip.gameObject.SetActive(false);
			// The skip marker is shown only when DEF.VIDEO_SKIP_JUMP matches the literal compared
			// here.
			if (DEF.VIDEO_SKIP_JUMP.Equals("VIDEO_SKIP"))
			{
				m_ImageBonusSkip.gameObject.SetActive(true);
			}
			m_BonusNowSword.sprite = null;
			// SetNativeSize resizes the image to match the newly assigned sprite.
			m_BonusNowSword.sprite = DEF_Sprite.gImageSword[DEF_Balance.GET_START_LEVEL + m_GoCount];
			(m_BonusNowSword ).SetNativeSize();


			m_TempStr.Remove(0, m_TempStr.Length);
			m_TempStr.Append(  "+" + ( DEF_Balance.GET_START_LEVEL + m_GoCount + 1 ) );
			m_TextNormalLevel.text = m_TempStr.ToString();
		}

		// 버튼 활성화 
		m_TextBest.gameObject.SetActive( false);
		m_ButtonGO.gameObject.SetActive( true );
		m_ButtonSell.gameObject.SetActive( false );
		m_ButtonEquip.gameObject.SetActive( false );

		// Buttons return to fixed positions on each refresh, with GO at x -90 and sell or equip at
		// x 90; only one of sell and equip is then shown.
		m_TempVec = m_ButtonGO.transform.localPosition;
		m_TempVec.x = -90;
		m_ButtonGO.transform.localPosition = m_TempVec;

		m_TempVec = m_ButtonSell.transform.localPosition;
		m_TempVec.x = 90;
		m_ButtonSell.transform.localPosition = m_TempVec;

		m_TempVec = m_ButtonEquip.transform.localPosition;
		m_TempVec.x = 90;
		m_ButtonEquip.transform.localPosition = m_TempVec;
		// When the current sword is past the best record, the equip button and best label replace
		// the sell button. OnClick_Stop also uses the best label's visibility to decide whether to
		// play fireworks.
		if ( DEF_Balance.GET_START_LEVEL + m_GoCount > DEF.BEST_SWORD )
		{
			m_TextBest.gameObject.SetActive( true);
			m_ButtonEquip.gameObject.SetActive( true);
		}
		else
		{
			m_ButtonSell.gameObject.SetActive( true);		
		}

		// Number of dots to show: the higher of the best and current index, plus one, minus the
		// start level. With start 0, best 4 and m_GoCount 2, the maximum is 4, giving 5 dots, and
		// the grid moves to x 320 - 9 * 4 = 284.
		int nMaxLevel = DEF.BEST_SWORD < DEF_Balance.GET_START_LEVEL + m_GoCount ? DEF_Balance.GET_START_LEVEL + m_GoCount : DEF.BEST_SWORD;
		nMaxLevel ++;	
		nMaxLevel -= DEF_Balance.GET_START_LEVEL;

		// 그리드 
		m_TempVec.Set(320 - 9 * (nMaxLevel - 1), -30, 0);
		m_Grid.transform.localPosition = m_TempVec;
		for ( int i = 0; i < m_UINavi.Length; i++ )
		{
			if ( i < nMaxLevel )
			{
				m_UINavi[i].gameObject.SetActive(true);
				// The dot at index m_GoCount, the current level, gets the focus colour.
				if ( i == m_GoCount )
				{
					m_UINavi[i].color = m_ColorFocus;
				}
				else
				{
					m_UINavi[i].color = m_ColorElse;
				}
			}
			else
			{
				m_UINavi[i].gameObject.SetActive(false);
			}
		}

		// Gage
		float tTemp = DEF_Balance.GET_START_LEVEL + m_GoCount;
		// The level gauge maps index 0 to 30 onto a fill of 0.055 to 0.955 once above 1%; for
		// example, index 15 gives 0.5 * 0.9 + 0.055 = 0.505, and index 0 leaves it empty.
		tTemp /= 30f;
		if ( tTemp > 0.01f )
		{
			// 최소치가 5%이다. 
			m_ImageGage.fillAmount = tTemp * 0.9f + 0.055f;
		}
		else
		{
			m_ImageGage.fillAmount = 0;
		}

		// 베스트 
		tTemp = DEF.BEST_SWORD;
		// The best gauge is the plain ratio of the best index to DEF_Balance.MAX_SWORD, with no
		// offset.
		tTemp /= DEF_Balance.MAX_SWORD;
		m_ImageGageBest.fillAmount = tTemp;
	}

	//////////////////////////////////////////////////////////////////////////////////////////
	// 버튼 결과 처리 
	//////////////////////////////////////////////////////////////////////////////////////////
	public void OnClick_With_MoreLevel()
	{
		// Flags are cleared before the ad so that only a reward reported after this request
		// triggers the jump in FixedUpdate.
		gLevelJump = false;
		gMoreChance = false;
		MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.LEVEL_JUMP);
	}
	public void OnClick_With_MoreLevel_ByJewel()
	{
		// Paying 50 jewels grants the same seven-level jump as the ad, applied immediately rather
		// than through gLevelJump.
		if (DEF.JEWEL < 50)
		{
			pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
			return;
		}
		DEF.USE_JEWEL(-50);
		m_POBonus.gameObject.SetActive(false);
		RewardVideo();
	}

	//////////////////////////////////////////////////////////////////////////////////////////
	// 버튼 결과 처리 
	//////////////////////////////////////////////////////////////////////////////////////////
	public void OnClick_With_First()
	{
		// Declining the jump only hides the offer; the run continues from the starting level.
		m_POBonus.gameObject.SetActive(false);
	}


	/// <summary>
	/// Applies the level jump by playing the success effect and raising m_GoCount by seven, so
	/// Refresh draws the sword seven indices higher.
	/// </summary>
	private void RewardVideo()
	{
		if ( false == m_SuccessEffect.gameObject.activeSelf ) m_SuccessEffect.gameObject.SetActive(true);
		m_SuccessEffect.Play();
		m_GoCount += 7;
		Refresh();
	}

	public void OnClick_Stop()
	{
		// Ignored while the fail effect is active, which lasts from a failed roll until
		// OpenFailResult has shown the fail popup.
		if ( m_FailEffect.gameObject.activeSelf ) return;	

		DEF.MISSION_STOP_COUNT ++;

		// Fireworks play only for a new record, signalled by the visible best label. They stay
		// active until OnClick_Result clears them, and while m_SellEffect[0] is active OnClick_Go
		// returns early.
		if ( m_TextBest.gameObject.activeSelf )
		{
			for ( int i = 0; i < m_SellEffect.Length; i++ )
			{
				m_SellEffect[i].gameObject.SetActive(true);
				m_SellEffect[i].Play();
			}	
		}

		MySound.GetInstance().Play( "result_success" );
		// Shows the result popup in sell mode. OnClick_Result and OnClick_Continue later read
		// m_POPResultSell's visibility to decide which reward to credit.
		m_POPResult.gameObject.SetActive(true);
		m_POPResult.StartMotion();
		m_POPResultSell.gameObject.SetActive(true);
		m_POPResultFail.gameObject.SetActive(false);
		m_POPResultContinue.gameObject.SetActive(false);
		m_POPResultButtonOK.gameObject.SetActive(true);
		m_POPResultButtonContinue.gameObject.SetActive(false);
		// With only the OK button shown, it is centred at x 0.
		m_TempVec = m_POPResultButtonOK.transform.localPosition;
		m_TempVec.x = 0;
		m_POPResultButtonOK.transform.localPosition = m_TempVec;
	}
	public void OnClick_Go()
	{
		// Both guards stop a new roll while a fail animation or new-record fireworks are running.
		if ( m_FailEffect.gameObject.activeSelf ) return;	
		if ( m_SellEffect[0].gameObject.activeSelf ) return;
		// The roll below takes Random.Range(0, 1000000), whose upper bound is exclusive, modulo
		// 10000 to get 0 to 9999. It succeeds when that value is under the chance in hundredths of
		// a percent, so 7550 succeeds on 7550 of 10000 values; m_AfterVideo forces a success.
		DEF.CHECK_GO_COUNT++;

		// 성공!
		if ( DEF_Balance.GET_SUCCESS_PERCENT(m_GoCount) > Random.Range(0, 1000000) % 10000 || true == m_AfterVideo  )
		{
			m_AfterVideo = false;
			MySound.GetInstance().Play( "success" );
			if ( false == m_SuccessEffect.gameObject.activeSelf ) m_SuccessEffect.gameObject.SetActive(true);
			m_SuccessEffect.Play();
			// Only a success advances the run; Refresh then recomputes prices and odds for the new
			// level.
			m_GoCount ++;			
			Refresh();			
		}
		// 실패!
		else
		{
			MySound.GetInstance().Play( "fail" );
			if ( false == m_FailEffect.gameObject.activeSelf ) m_FailEffect.gameObject.SetActive(true);
			m_FailEffect.Play();

			m_ImageIcon.gameObject.SetActive(false);
			m_ImageIconAfter.gameObject.SetActive(false);
			DEF.MISSION_FAIL_COUNT ++;
			// The result popup opens after half a second so the fail effect is seen first. Until
			// then the fail effect stays active, which blocks Go and Stop.
			StartCoroutine( OpenFailResult(0.5f));
		}
	}
	/// <summary>
	/// Opens the result popup in fail mode after nSecond seconds. Continue is offered only before
	/// the run's retry is used, with OK at x -62 and continue at x 62; otherwise OK alone is
	/// centred. Deactivating the fail effect at the end lets the Go and Stop handlers act again.
	/// </summary>
	IEnumerator OpenFailResult( float nSecond)
	{
		yield return new WaitForSeconds(nSecond);
		MySound.GetInstance().Play( "result" );
		m_POPResult.gameObject.SetActive(true);
		m_POPResult.StartMotion();
		m_POPResultSell.gameObject.SetActive(false);
		m_POPResultFail.gameObject.SetActive(true);
		m_POPResultContinue.gameObject.SetActive(false);
		if ( true == m_AlreadyRetry )
		{
			m_POPResultButtonOK.gameObject.SetActive(true);
			m_TempVec = m_POPResultButtonOK.transform.localPosition;
			m_TempVec.x = 0;
			m_POPResultButtonOK.transform.localPosition = m_TempVec;
			m_POPResultButtonContinue.gameObject.SetActive(false);
		}
		else
		{
			m_POPResultButtonOK.gameObject.SetActive(true);
			m_TempVec = m_POPResultButtonOK.transform.localPosition;
			m_TempVec.x = -62;
			m_POPResultButtonOK.transform.localPosition = m_TempVec;
			m_POPResultButtonContinue.gameObject.SetActive(true);
			m_TempVec = m_POPResultButtonContinue.transform.localPosition;
			m_TempVec.x = 62;
			m_POPResultButtonContinue.transform.localPosition = m_TempVec;

			m_POPResultButtonContinueSkip.gameObject.SetActive(false);
			if (DEF.VIDEO_SKIP.Equals("VIDEO_SKIP"))
			{
				m_POPResultButtonContinueSkip.gameObject.SetActive(true);
			}
		}
		m_FailEffect.gameObject.SetActive(false);
		m_FailEffect.Clear();
		yield return null;
	}
	/// <summary>
	/// Marks the single retry as used before the ad plays, so a later failure in this run offers
	/// only OK, whatever the ad's outcome.
	/// </summary>
	public void OnClick_VideoContinue()
	{
		gLevelJump = false;
		gMoreChance = false;
		m_AlreadyRetry = true;
		MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.MORE_CHANCE);
	}
	/// <summary>
	/// Closes the result popup and redraws at the same m_GoCount, so the run resumes at the level
	/// where it failed; with m_AfterVideo set by FixedUpdate, the next Go succeeds.
	/// </summary>
	private void RewardContinue()
	{
		m_POPResult.gameObject.SetActive(false);
		Refresh();
	}

	/// <summary>
	/// Switches the result popup to its fail layout, showing continue only while the retry is
	/// unused and the skip marker per DEF.VIDEO_SKIP.
	/// </summary>
	public void OnClick_JustSell()
	{
		MySound.GetInstance().Play( "result" );
		m_POPResult.StartMotion();
		m_POPResultFail.gameObject.SetActive(true);
		m_POPResultContinue.gameObject.SetActive(false);
		m_POPResultButtonOK.gameObject.SetActive(true);
		m_POPResultButtonContinue.gameObject.SetActive(false == m_AlreadyRetry);
		m_POPResultButtonContinueSkip.gameObject.SetActive(false);
		if (DEF.VIDEO_SKIP.Equals("VIDEO_SKIP"))
		{
			m_POPResultButtonContinueSkip.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Credits the sell coin and stone when the popup is in sell mode, raising the best sword and
	/// reporting it to the leaderboard on a new record; otherwise it credits the fail bonus. It
	/// then saves and moves to the info page.
	/// </summary>
	public void OnClick_Result()
	{
		m_POPResult.gameObject.SetActive(false);
		if ( m_POPResultSell.gameObject.activeSelf )
		{
			DEF.USE_GOLD(m_SellCoin);
			DEF.USE_STONE(m_SellStone);

			if ( DEF.BEST_SWORD < DEF_Balance.GET_START_LEVEL + m_GoCount )
			{
				DEF.BEST_SWORD = DEF_Balance.GET_START_LEVEL + m_GoCount;
				MyGameCenter.ReportScore("LEADERBOARD_ID", DEF.BEST_SWORD );
			}

			for ( int i = 0; i < m_SellEffect.Length; i++ )
			{
				m_SellEffect[i].gameObject.SetActive(false);
				m_SellEffect[i].Clear();
			}	
		}
		else
		{
			DEF.USE_GOLD(m_FailCoin);
		}
		DEF.SAVE();
		m_Root.MovePageInfo(true);
	}

	/// <summary>
	/// Credits the reward as OnClick_Result does, but then reopens the game page instead of the
	/// info page.
	/// </summary>
	public void OnClick_Continue()
	{
		m_POPResult.gameObject.SetActive(false);
		if ( m_POPResultSell.gameObject.activeSelf )
		{
			DEF.USE_GOLD(m_SellCoin);
			DEF.USE_STONE(m_SellStone);

			if ( DEF.BEST_SWORD < DEF_Balance.GET_START_LEVEL + m_GoCount )
			{
				DEF.BEST_SWORD = DEF_Balance.GET_START_LEVEL + m_GoCount;
				MyGameCenter.ReportScore("LEADERBOARD_ID", DEF.BEST_SWORD );
			}
		}
		else
		{
			DEF.USE_GOLD(m_FailCoin);
		}
		DEF.SAVE();
		// 페이지 시작
		m_Root.MovePageGame();
	}

	/// <summary>
	/// Opens the shared skill confirmation popup with the sell text; OnClick_UseSkill_Confirm later
	/// reads which text is visible to pick the ad.
	/// </summary>
	public void OnClick_UseSkill_Sell()
	{
		m_POPSkill.gameObject.SetActive(true);
		m_POPSkill.StartMotion();
		m_POPSkillTextSell.gameObject.SetActive(true);
		m_POPSkillTextFail.gameObject.SetActive(false);
	}
	public void OnClick_UseSkill_Fail()
	{
		m_POPSkill.gameObject.SetActive(true);
		m_POPSkill.StartMotion();
		m_POPSkillTextSell.gameObject.SetActive(false);
		m_POPSkillTextFail.gameObject.SetActive(true);
	}
	/// <summary>
	/// Requests the ad for whichever skill text is visible, clearing its flag first;
	/// CheckVideoResult grants the skill once that flag becomes true.
	/// </summary>
	public void OnClick_UseSkill_Confirm()
	{
		m_POPSkill.gameObject.SetActive(false);
		if ( m_POPSkillTextSell.gameObject.activeSelf )
		{
			gSkillSell = false;
			MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.SKILL_SELL);
		}
		else
		{
			gSkillFail = false;
			MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.SKILL_FAIL);
		}
	}



	//////////////////////////////////////////////////////////////////////////////////////////
	// 초기화 
	//////////////////////////////////////////////////////////////////////////////////////////
	public void Init( RootInit nRoot)
	{
		// 페이지 캐싱
		m_Root = nRoot;
		// POP 
		m_POPMotion = transform.Find("pop").GetComponent<Move>();
		// 결과 창 
		m_POPResult = transform.Find("pop").Find("pop_result").Find("pop").GetComponent<Move>();
		// Every reference is found by child path under this object, so Init must run before Open,
		// Refresh or FixedUpdate. If a child is renamed or moved, Find returns null and the
		// following GetComponent call throws.
		m_POPResultSell = m_POPResult.transform.Find("pop_sell").GetComponent<Image>();
		m_POPResultFail = m_POPResult.transform.Find("pop_fail").GetComponent<Image>();
		m_POPResultContinue = m_POPResult.transform.Find("pop_continue").GetComponent<Image>();
		m_POPResultButtonOK = m_POPResult.transform.Find("button").GetComponent<Image>();
		m_POPResultButtonContinue = m_POPResult.transform.Find("button_continue").GetComponent<Image>();
		m_POPResultButtonContinueSkip = m_POPResultButtonContinue.transform.Find("image_skip").GetComponent<Image>();
		m_POPResultSellCoin = m_POPResultSell.transform.Find("coin").GetComponent<Text>();
		m_POPResultSellStone = m_POPResultSell.transform.Find("stone").GetComponent<Text>();
		m_POPResultFailCoin = m_POPResultFail.transform.Find("coin").GetComponent<Text>();
		m_POPResultSellBonus = m_POPResultSell.transform.Find("bonus").GetComponent<Text>();
		m_POPResultFailBonus = m_POPResultFail.transform.Find("bonus").GetComponent<Text>();

		//  검 
		m_ImageIcon = transform.Find("pop").Find("icon_sword").GetComponent<SpriteRenderer>();
		m_ImageIconBefore = transform.Find("pop").Find("icon_sword_before").GetComponent<Image>();
		m_ImageIconAfter = transform.Find("pop").Find("icon_sword_after").GetComponent<SpriteRenderer>();
		m_TextIconAfterLevel = m_ImageIconAfter.transform.Find("icon_sword_after_level").GetComponent<Text>();
		m_TextName = transform.Find("pop").Find("text_name").GetComponent<Text>();

		// 베스트
		m_ImageIconBest = transform.Find("pop").Find("icon_sword_best").GetComponent<SpriteRenderer>();
		m_TextNameBest = m_ImageIconBest.transform.Find("name").GetComponent<Text>();
		m_TextBest = transform.Find("pop").Find("text_best").GetComponent<Text>();

		// 골드
		m_TextCoin = transform.Find("pop").Find("text_coin").GetComponent<Text>();
		m_TextJewel = transform.Find("pop").Find("jewel").GetComponent<Text>();

		// 버튼 리스트
		m_ButtonGO = transform.Find("pop").Find("button_go").GetComponent<Image>();
		m_ButtonSell = transform.Find("pop").Find("button_sell").GetComponent<Image>();
		m_ButtonEquip = transform.Find("pop").Find("button_equip").GetComponent<Image>();


		////////////////////////
		// 레밸 점프 
		////////////////////////
		m_POBonus = transform.Find("pop").Find("pop_bonus").gameObject;
		m_BonusJewel = m_POBonus.transform.Find("jewel").GetComponent<Text>();
		m_BonusNowSword = m_POBonus.transform.Find("button_start").Find("icon").Find("image").GetComponent<Image>();
		m_ImageBonusSwordIcon = m_POBonus.transform.Find("icon_sword").GetComponent<SpriteRenderer>();
		m_TextBonusSwordLevel = m_POBonus.transform.Find("text_name").GetComponent<Text>();
		m_TextBonusLevel = m_POBonus.transform.Find("button_bonus").Find("level").GetComponent<Text>();
		m_ImageBonusSkip = m_POBonus.transform.Find("button_bonus").Find("image_skip").GetComponent<Image>();
		m_TextNormalLevel = m_POBonus.transform.Find("button_start").Find("level").GetComponent<Text>();

		// 예상 판매가, 예상 강화비용, 성공 확률
		m_TextValue[0] = transform.Find("pop").Find("sell_price").GetComponent<Text>();
		m_TextValue[2] = transform.Find("pop").Find("success").GetComponent<Text>();
		m_TextValue[1] = transform.Find("pop").Find("fail_price").GetComponent<Text>();

		// 이펙트 
		m_SuccessEffect = transform.Find("pop").Find("ExplosionFireballBlue").GetComponent<ParticleSystem>();
		m_FailEffect = transform.Find("pop").Find("LaserExplosionRed").GetComponent<ParticleSystem>();
		m_SellEffect[0] = transform.Find("pop").Find("FireworkBlueCluster").GetComponent<ParticleSystem>();
		m_SellEffect[1] = transform.Find("pop").Find("FireworkGreenCluster").GetComponent<ParticleSystem>();
		m_SellEffect[2] = transform.Find("pop").Find("FireworkPurpleCluster").GetComponent<ParticleSystem>();
		m_SellEffect[3] = transform.Find("pop").Find("FireworkRedCluster").GetComponent<ParticleSystem>();

		m_ImageGage = transform.Find("pop").Find("gage").GetComponent<Image>();
		m_ImageGageBest = transform.Find("pop").Find("gage_best").GetComponent<Image>();

		m_Grid = transform.Find("pop").Find("navigation").GetComponent<Image>();
		for ( int i = 0;i < m_UINavi.Length; i++ )
		{
			m_UINavi[i] = m_Grid.transform.Find((i+1).ToString()).GetComponent<Image>();
		}

		// The skill panels are looked up under m_POPMotion, so m_POPMotion must be assigned before
		// these lines.
		m_TimeSkillSell = m_POPMotion.transform.Find("skill_sell").Find("time").GetComponent<Text>();
		m_TimeSkillFail = m_POPMotion.transform.Find("skill_fail").Find("time").GetComponent<Text>();
		m_ButtonSkillSell = m_POPMotion.transform.Find("skill_sell").Find("button").GetComponent<Image>();
		m_ButtonSkillFail = m_POPMotion.transform.Find("skill_fail").Find("button").GetComponent<Image>();

		m_POPSkill = m_POPMotion.transform.Find("pop_skill_confirm").GetComponent<Move>();
		m_POPSkillTextSell = m_POPSkill.transform.Find("pop").Find("text_sell").GetComponent<Text>();
		m_POPSkillTextFail = m_POPSkill.transform.Find("pop").Find("text_fail").GetComponent<Text>();

	}
	//////////////////////////////////////////////////////////////////////////////////////////
	// 매 프레임 간격으로 처리한다. 
	//////////////////////////////////////////////////////////////////////////////////////////
	void FixedUpdate()
	{
		
		// Currency labels update only while the result popup is closed, and the gold text is
		// rewritten only when DEF.GOLD has changed since the last write.
		if ( false == m_POPResult.gameObject.activeSelf )
		{
			m_TextJewel.text = DEF.GetMoneyText(DEF.JEWEL);

			if ( m_Coin != DEF.GOLD )
			{
				m_Coin = DEF.GOLD;
				m_TextCoin.text = DEF.GetMoneyText(m_Coin);
			}
		}
		// 레벨 점프 
		if ( true == gLevelJump )
		{
			// Each reward flag is cleared before its reward runs, so one signal grants one reward.
			gLevelJump = false;
			m_POBonus.gameObject.SetActive(false);
			RewardVideo();
		}
		// 더 기회주기 
		if ( true == gMoreChance )
		{
			gMoreChance = false;
			// Sets up a guaranteed success for the next Go before resuming the run.
			m_AfterVideo = true;
			RewardContinue();
		}

		CheckVideoResult();

		UpdateSkillTime();
	}

	/// <summary>
	/// Grants a rewarded skill by adding 300 timer units, which UpdateSkillTime counts down about
	/// once per second. It saves and refreshes so the five-times reward shows at once, and it
	/// disables the skill's button.
	/// </summary>
	private void CheckVideoResult()
	{
		if ( true == gSkillSell )
		{
			gSkillSell = false;
			DEF.SKILL_SELL_TIME += 300;
			DEF.SAVE();
			Refresh();

			DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillSell.gameObject, false);
		}
		if ( true == gSkillFail )
		{
			gSkillFail = false;
			DEF.SKILL_FAIL_TIME += 300;
			DEF.SAVE();
			Refresh();

			DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillFail.gameObject, false);
		}

	}
	

	/// <summary>
	/// Counts each skill timer down by one every ten 0.1-second steps, and enables each skill
	/// button only when its timer is at zero. The accumulator is reset to 0 rather than reduced, so
	/// time beyond 0.1 in a step is dropped. The time labels are rewritten on every call while this
	/// object is active.
	/// </summary>
	private void UpdateSkillTime()
	{
		m_Frame01 += Time.deltaTime;
		if ( m_Frame01 >= 0.1f )
		{
			m_Frame01 = 0;
			m_Frame01Count ++;
			if ( m_Frame01Count == 10 )
			{
				m_Frame01Count = 0;
				
				if ( DEF.SKILL_SELL_TIME > 0 )
				{
					DEF.SKILL_SELL_TIME--;
					DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillSell.gameObject, false);
				}
				else
				{
					DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillSell.gameObject, true);
				}

				if ( DEF.SKILL_FAIL_TIME > 0 )
				{
					DEF.SKILL_FAIL_TIME--;
					DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillFail.gameObject, false);
				}
				else
				{
					DEF_UTILITY.GameObjectSetEnable(m_ButtonSkillFail.gameObject, true);
				}
				
			}
		}

		if ( this.gameObject.activeSelf )
		{
			m_TimeSkillSell.text = (DEF_UTILITY.TimeString( DEF.SKILL_SELL_TIME ));
			m_TimeSkillFail.text = (DEF_UTILITY.TimeString( DEF.SKILL_FAIL_TIME ));
		}
	}
}
