/*
 * Drives two popups that share one object: a first-time popup that leads to a 1000 reward, and a
 * rating popup with five stars. Both open after a 1.5 second delay with their panels hidden until
 * then. Each star click lights that many stars and shows the rate button. OnClick_Rate sends the
 * player to the store only for five stars, and otherwise shows an alert. Either way it closes the
 * popup and saves DEF.RATE as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class pop_rate : MonoBehaviour 
{
	/// <summary>
	/// True only when five stars are chosen; OnClick_Rate uses it to decide whether to open the
	/// market.
	/// </summary>
	private bool m_GoRate;

	private Move m_POPFirst;
	private Move m_POPFirstReward;
	private Move m_POPRate;
	private Image[] m_ImageStar = new Image[5];
	private Image m_ImageArrow;
	private Image m_ButtonRate;

	public void OpenFirstPOP()
	{
		// The object must be active before StartCoroutine can run; all three panels are hidden so
		// that none shows during the delay.
		gameObject.SetActive(true);
		m_POPFirst.gameObject.SetActive(false);
		m_POPFirstReward.gameObject.SetActive(false);
		m_POPRate.gameObject.SetActive(false);
		StartCoroutine(CoroutineOpenFirstPOP());
	}

	private IEnumerator CoroutineOpenFirstPOP()
	{
		yield return new WaitForSeconds(1.5f);
		m_POPFirst.gameObject.SetActive(true);
		m_POPFirst.StartMotion();
		yield return null;
	}

	public void OpenRatePOP()
	{
		gameObject.SetActive(true);
		m_POPFirst.gameObject.SetActive(false);
		m_POPFirstReward.gameObject.SetActive(false);
		m_POPRate.gameObject.SetActive(false);
		StartCoroutine(CoroutineOpenRatePOP());
	}

	private IEnumerator CoroutineOpenRatePOP()
	{
		yield return new WaitForSeconds(1.5f);
		m_POPRate.gameObject.SetActive(true);
		m_POPRate.StartMotion();

		// OpenStar(0) clears the stars and also hides the arrow, so the arrow is shown again
		// afterwards to prompt a choice.
		OpenStar(0);
		m_ImageArrow.gameObject.SetActive(true);
		yield return null;
	}

	public void OnClick_FirstPOP()
	{
		gameObject.SetActive(true);
		m_POPFirst.gameObject.SetActive(false);
		m_POPFirstReward.gameObject.SetActive(true);
		m_POPRate.gameObject.SetActive(false);
		m_POPFirstReward.StartMotion();
	}

	public void OnClikc_FirstPOP_GetGift()
	{
		// Grants 1000 through USE_JEWEL and saves before closing.
		DEF.USE_JEWEL(1000);
		DEF.SAVE();
		Close();
	}

	public void OnClick_Rate()
	{
		// Only a five-star choice opens the store; any lower rating shows an alert instead.
		if(m_GoRate == true)
		{
			DEF_UTILITY.GoMarket();
		}else{
			pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_FINISH_RATE));
		}
		Close();

		// RATE is set to 1 and saved on every path, whatever the rating was.
		DEF.RATE = 1;
		DEF.SAVE();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Star_1()
	{
		OpenStar(1);
		m_ButtonRate.gameObject.SetActive(true);
	}

	public void OnClick_Star_2()
	{
		OpenStar(2);
		m_ButtonRate.gameObject.SetActive(true);
	}

	public void OnClick_Star_3()
	{
		OpenStar(3);
		m_ButtonRate.gameObject.SetActive(true);
	}

	public void OnClick_Star_4()
	{
		OpenStar(4);
		m_ButtonRate.gameObject.SetActive(true);
	}

	public void OnClick_Star_5()
	{
		OpenStar(5);
		m_ButtonRate.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows the first nCount stars, so 3 turns on stars 0 to 2 and hides 3 and 4. It also hides
	/// the arrow, and sets m_GoRate only when nCount is 5 or more.
	/// </summary>
	private void OpenStar(int nCount)
	{
		for(int i = 0; i < m_ImageStar.Length; i++)
		{
			m_ImageStar[i].gameObject.SetActive(false);
			if(i < nCount)
			{
				m_ImageStar[i].gameObject.SetActive(true);
			}
		}
		m_ImageArrow.gameObject.SetActive(false);
		m_GoRate = false;
		if(5 <= nCount)
		{
			m_GoRate = true;
		}
	}

	public void Init()
	{
		m_POPFirst = transform.Find("pop_first").GetComponent<Move>();
		m_POPFirstReward = transform.Find("pop_first_gift").GetComponent<Move>();
		m_POPRate = transform.Find("pop_rate").GetComponent<Move>();
		// Each star is a child named star under the one before it, so the five are found by
		// walking down a nested chain.
		m_ImageStar[0] = m_POPRate.transform.Find("star").GetComponent<Image>();
		m_ImageStar[1] = m_ImageStar[0].transform.Find("star").GetComponent<Image>();
		m_ImageStar[2] = m_ImageStar[1].transform.Find("star").GetComponent<Image>();
		m_ImageStar[3] = m_ImageStar[2].transform.Find("star").GetComponent<Image>();
		m_ImageStar[4] = m_ImageStar[3].transform.Find("star").GetComponent<Image>();
		m_ImageArrow = m_POPRate.transform.Find("arrow").GetComponent<Image>();
		m_ButtonRate = m_POPRate.transform.Find("button").GetComponent<Image>();
	}
}
