/*
 * Runs the mission popup, which has two counter missions (sell and fail) and a scrolling list of
 * 101 sword mission icons. Each mission reads its counter and level from DEF and its goal and
 * reward from DEF_Balance, then shows the level, the clamped progress and the reward. The claim
 * button is drawn dimmed until the counter reaches the goal. Claiming adds the reward, resets the
 * counter, moves to the next level, saves and redraws. Init must run before Open, because it finds
 * every child element by name and clones the icons.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pop_mission : MonoBehaviour 
{
	private Color m_ColorPink = new Color(255f / 255f, 0f, 94f / 255f, 1f);
	private Color m_ColorGray = new Color(70f / 255f, 70f / 255f, 70f / 255f, 1f);

	/// <summary>
	/// Holds 101 icons cloned from the template in Init, each given its index; RefreshMission and
	/// StartEffect walk all of them, so Init has to run first.
	/// </summary>
	private icon_mission_sword[] m_MissionSword = new icon_mission_sword[101];

	private Move m_Motion;

	private ScrollRect m_Scroll;

	private Text m_TextCoin;

	private Image m_ButtonMissionSTOP;
	private Text m_TextMissionSTOPLevel;
	private Text m_TextMissionSTOPText;
	private Text m_TextMissionSTOPGold;

	private Image m_ButtonMissionFAIL;
	private Text m_TextMissionFAILLevel;
	private Text m_TextMissionFAILText;
	private Text m_TextMissionFAILGold;

	private ParticleSystem m_EffectButtonSell;
	private ParticleSystem m_EffectButtonFail;

	/// <summary>
	/// Shared buffer for building labels; each block empties it with Remove(0, Length) before
	/// appending.
	/// </summary>
	private StringBuilder m_TempStr = new StringBuilder();

	public void Open()
	{
		gameObject.SetActive(true);
		m_Motion.StartMotion();

		// Hides the claim particles so that a burst from an earlier claim does not show when the
		// popup is reopened.
		m_EffectButtonSell.gameObject.SetActive(false);
		m_EffectButtonFail.gameObject.SetActive(false);

		RefreshMission();
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void RefreshMission()
	{
		// Sell
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("LV.");
		// Levels are stored from zero, so level 0 is shown as LV.1.
		m_TempStr.Append(DEF.MISSION_STOP_LEVEL + 1);
		m_TextMissionSTOPLevel.text = m_TempStr.ToString();
		m_TextMissionSTOPGold.text = DEF.GetMoneyText(DEF_Balance.STOP_MISSON_REWARD(DEF.MISSION_STOP_LEVEL));
		int progress = DEF.MISSION_STOP_COUNT;
		int max = DEF_Balance.STOP_MISSON_MAX_COUT(DEF.MISSION_STOP_LEVEL);
		// Only the displayed count is clamped: with 12 sells and a goal of 10 the label reads ( 10
		// / 10 ), while the check below uses the raw counter.
		progress = progress > max ? max : progress;
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(DEF_Language.GetRealtime(DEF_Language.REALTIME.WORD_SELL));
		m_TempStr.Append(" ( ");
		m_TempStr.Append(progress);
		m_TempStr.Append(" / ");
		m_TempStr.Append(max);
		m_TempStr.Append(" )");
		m_TextMissionSTOPText.text = m_TempStr.ToString();
		// An alpha of 80 out of 255 dims the button and its reward until the goal is met; full
		// alpha marks it as ready to claim.
		if(DEF.MISSION_STOP_COUNT < max)
		{
			DEF_UTILITY.SetImageColor(m_ButtonMissionSTOP, 255f, 255f, 255f, 80f);
			DEF_UTILITY.SetTextColor(m_TextMissionSTOPGold, 255f, 255f, 255f, 80f);
		}else{
			DEF_UTILITY.SetImageColor(m_ButtonMissionSTOP, 255f, 255f, 255f, 255f);
			DEF_UTILITY.SetTextColor(m_TextMissionSTOPGold, 255f, 255f, 255f, 255f);
		}

		// Fail
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append("LV.");
		m_TempStr.Append(DEF.MISSION_FAIL_LEVEL + 1);
		m_TextMissionFAILLevel.text = m_TempStr.ToString();
		m_TextMissionFAILGold.text = DEF.GetMoneyText(DEF_Balance.FAIL_MISSON_REWARD(DEF.MISSION_FAIL_LEVEL));
		progress = DEF.MISSION_FAIL_COUNT;
		max = DEF_Balance.FAIL_MISSON_MAX_COUT(DEF.MISSION_FAIL_LEVEL);
		progress = progress > max ? max : progress;
		m_TempStr.Remove(0, m_TempStr.Length);
		m_TempStr.Append(DEF_Language.GetRealtime(DEF_Language.REALTIME.WORD_FAIL));
		m_TempStr.Append(" ( ");
		m_TempStr.Append(progress);
		m_TempStr.Append(" / ");
		m_TempStr.Append(max);
		m_TempStr.Append(" )");
		m_TextMissionFAILText.text = m_TempStr.ToString();
		if(DEF.MISSION_FAIL_COUNT < max)
		{
			DEF_UTILITY.SetImageColor(m_ButtonMissionFAIL, 255f, 255f, 255f, 80f);
			DEF_UTILITY.SetTextColor(m_TextMissionFAILGold, 255f, 255f, 255f, 80f);
		}else{
			DEF_UTILITY.SetImageColor(m_ButtonMissionFAIL, 255f, 255f, 255f, 255f);
			DEF_UTILITY.SetTextColor(m_TextMissionFAILGold, 255f, 255f, 255f, 255f);
		}

		// Each sword icon redraws itself, so every mission on the popup is current after one call.
		for(int i = 0; i < m_MissionSword.Length; i++)
		{
			m_MissionSword[i].Refresh();
		}

	}

	public void StartEffect()
	{
		for(int i = 0; i < m_MissionSword.Length; i++)
		{
			m_MissionSword[i].StartEffect();
		}
	}

	public void OnClick_GetReward_MISSION_STOP()
	{
		int max = DEF_Balance.STOP_MISSON_MAX_COUT(DEF.MISSION_STOP_LEVEL);
		// A click before the goal is reached does nothing. Once the goal is met, the current
		// level's reward is added through USE_JEWEL, the counter restarts at 0 and the level goes
		// up by one, so the redraw shows the next goal. The save happens before the redraw.
		if(DEF.MISSION_STOP_COUNT >= max)
		{
			// 완료했다 보상을 주자!
			m_EffectButtonSell.gameObject.SetActive(true);
			m_EffectButtonSell.Play();
			DEF.USE_JEWEL(DEF_Balance.STOP_MISSON_REWARD(DEF.MISSION_STOP_LEVEL));
			DEF.MISSION_STOP_COUNT = 0;
			DEF.MISSION_STOP_LEVEL += 1;
			DEF.SAVE();
			RefreshMission();
		}
	}

	public void OnClick_GetReward_MISSION_FAIL()
	{
		int max = DEF_Balance.FAIL_MISSON_MAX_COUT(DEF.MISSION_FAIL_LEVEL);
		// Same flow as the sell mission, using the fail counter, level and balance values.
		if(DEF.MISSION_FAIL_COUNT >= max)
		{
			// 완료했다 보상을 주자!
			m_EffectButtonFail.gameObject.SetActive(true);
			m_EffectButtonFail.Play();
			DEF.USE_JEWEL(DEF_Balance.FAIL_MISSON_REWARD(DEF.MISSION_FAIL_LEVEL));
			DEF.MISSION_FAIL_COUNT = 0;
			DEF.MISSION_FAIL_LEVEL += 1;
			DEF.SAVE();
			RefreshMission();
		}
	}

	public void Init()
	{
		// Every lookup is by child name under pop; if a child is renamed, Find returns null and
		// the GetComponent call on it throws.
		m_Motion = transform.Find("pop").GetComponent<Move>();
		m_Scroll = transform.Find("pop").Find("Scroll View").GetComponent<ScrollRect>();
		icon_mission_sword item = m_Scroll.transform.Find("Viewport").Find("Content").Find("icon_mission_sword").GetComponent<icon_mission_sword>();
		for(int i = 0; i < m_MissionSword.Length; i++)
		{
			m_MissionSword[i] = Instantiate(item, item.transform.parent);
			m_MissionSword[i].transform.localScale = new Vector3(1f, 1f, 1f);
			m_MissionSword[i].gameObject.SetActive(true);
			m_MissionSword[i].Init(this, i);
		}
		// The template is hidden after cloning so that only the clones show.
		item.gameObject.SetActive(false);

		m_TextCoin = transform.Find("pop").Find("coin").GetComponent<Text>();

		m_ButtonMissionSTOP = transform.Find("pop").Find("mission_stop").Find("button").Find("image").GetComponent<Image>();
		m_TextMissionSTOPLevel = transform.Find("pop").Find("mission_stop").Find("level").GetComponent<Text>();
		m_TextMissionSTOPText = transform.Find("pop").Find("mission_stop").Find("text").GetComponent<Text>();
		m_TextMissionSTOPGold = transform.Find("pop").Find("mission_stop").Find("button").Find("gold").GetComponent<Text>();
		m_EffectButtonSell = transform.Find("pop").Find("mission_stop").Find("button").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();

		m_ButtonMissionFAIL = transform.Find("pop").Find("mission_fail").Find("button").Find("image").GetComponent<Image>();
		m_TextMissionFAILLevel = transform.Find("pop").Find("mission_fail").Find("level").GetComponent<Text>();
		m_TextMissionFAILText = transform.Find("pop").Find("mission_fail").Find("text").GetComponent<Text>();
		m_TextMissionFAILGold = transform.Find("pop").Find("mission_fail").Find("button").Find("gold").GetComponent<Text>();
		m_EffectButtonFail = transform.Find("pop").Find("mission_fail").Find("button").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
	}

	/// <summary>
	/// The coin label is rewritten from DEF.JEWEL on every physics step while the popup is active,
	/// so it follows changes made elsewhere.
	/// </summary>
	private void FixedUpdate()
	{
		m_TextCoin.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);
	}
}
