/*
 * Runs the ring gacha popup, which lists twelve cloned ring icons and the player's jewel and gold
 * totals. Rolls themselves are passed to the child pop_ring_get. A free roll comes from a rewarded
 * video: the static gFREE flag is polled every physics step, and once it is true the video roll is
 * granted, the free timer is reset and the game is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class pop_ring : MonoBehaviour 
{
	/// <summary>
	/// Marks that a ring video reward should pay out. This class only clears it, and
	/// CheckFreeVideoReward grants the reward once it is true.
	/// </summary>
	public static bool gFREE = false;

	private scroll_icon_ring[] m_ScrollItem = new scroll_icon_ring[12];

	private page_field m_PageField;
	private pop_ring_get m_POPRing;

	private ScrollRect m_Scroll;
	private Text m_UIJewel;
	private Text m_UIGold;

	public const int NEED_RUBY_X10 = 500;
	public const int NEED_RUBY_X100 = 5000;
	private Text m_TextFreeTime;

	public void Open()
	{
		// While a boss is active the popup does not open, and an alert is shown instead.
		if(m_PageField.IsBoss() == true)
		{
			pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
			return;
		}
		gameObject.SetActive(true);
		Refresh();
	}

	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Gatcha_Video()
	{
		// An ad plays only after the free timer has run out. gFREE is cleared first, so no reward
		// is granted until the flag is set again.
		if (DEF.gRING_FREE_TIME == 0)
		{
			gFREE = false;
			MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.RING);
		}
	}

	public void OnClick_Gatcha_Jewel_x10()
	{
		m_POPRing.Open_Gatcha_Jewel_x10();
	}

	public void OnClick_Gatcha_Jewel_x100()
	{
		m_POPRing.Open_Gatcha_Jewel_x100();
	}

	public void Refresh()
	{
		for(int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i].Refresh();
		}
		m_UIJewel.text = DEF_UTILITY.GetMoneyText(DEF.JEWEL);
		m_UIGold.text = DEF_UTILITY.GetMoneyText(DEF.GOLD);
	}

	public void Init(page_field nPageField)
	{
		m_PageField = nPageField;

		m_POPRing = transform.Find("pop_ring_get").GetComponent<pop_ring_get>();
		m_POPRing.Init(this);

		m_Scroll = transform.Find("Scroll View").GetComponent<ScrollRect>();
		scroll_icon_ring item = m_Scroll.transform.Find("Viewport").Find("Content").Find("scroll_icon_ring").GetComponent<scroll_icon_ring>();
		for(int i = 0; i < m_ScrollItem.Length; i++)
		{
			m_ScrollItem[i] = Instantiate(item, item.transform.parent);
			m_ScrollItem[i].transform.localScale = new Vector3(1f, 1f, 1f);
			m_ScrollItem[i].gameObject.SetActive(true);
			m_ScrollItem[i].Init(this, i);
		}
		item.gameObject.SetActive(false);

		m_UIJewel = transform.Find("jewel").GetComponent<Text>();
		m_UIGold = transform.Find("gold").GetComponent<Text>();

		m_TextFreeTime = transform.Find("button_free_x1").Find("time").GetComponent<Text>();
	}

	private void FixedUpdate()
	{
		CheckFreeVideoReward();

		if(DEF.gRING_FREE_TIME > 0)
		{
			// Shows the countdown while the timer runs; once it ends, the label offers a video.
			m_TextFreeTime.text = DEF_UTILITY.TimeString(DEF.gRING_FREE_TIME);
		}else{
			m_TextFreeTime.text = "VIDEO";
		}
	}

	private void CheckFreeVideoReward()
	{
		// The flag is cleared before granting so the reward runs only once; after that the free
		// timer restarts and the state is saved.
		if(gFREE == true)
		{
			// 보상을 받자!
			gFREE = false;
			m_POPRing.Open_Gatcha_Video();
			DEF_Ring.RESET_FREE_TIME();
			DEF.SAVE();
		}
	}
}
