/*
 * Shows a gift box popup: it asks a web service for the gifts waiting under DEF.GIFX_BOX_ID, fills
 * up to ten cloned gift icons from the reply, and can claim a single gift. Init must run first,
 * since it finds the child UI objects and clones the template icon ten times. Refresh and
 * OnClick_GetInfo start the info request. GetGift posts a claim for a gift number, and on an OK
 * reply adds the count through DEF by gift type, saves, and asks for the list again. Both requests
 * show a wait popup while they run, and an error popup with the network message if they fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ScottGarland;

public class pop_gift_box : MonoBehaviour 
{
	public enum GIFT { JEWEL, COIN }

	/// <summary>
	/// Fixed pool of ten icons created in Init, so a reply can show at most ten gifts; any further
	/// entries are ignored.
	/// </summary>
	private icon_gift_box[] m_IconGift = new icon_gift_box[10];

	private Text m_TextID;
	private ScrollRect m_Scroll;
	private GameObject m_POPWait;
	private GameObject m_POPError;
	private Text m_POPErrorText;

	public void Refresh()
	{
		m_TextID.text = DEF.GIFX_BOX_ID;
		// The list stays hidden until a reply with a positive gift count arrives.
		m_Scroll.gameObject.SetActive(false);
		OnClick_GetInfo();
	}

	public void OnClick_GetInfo()
	{
		StartCoroutine(CoroutineGetGiftInfo());
	}

	public void Init()
	{
		m_TextID = transform.Find("id").GetComponent<Text>();
		m_Scroll = transform.Find("Scroll View").GetComponent<ScrollRect>();
		icon_gift_box item = m_Scroll.transform.Find("Viewport").Find("Content").Find("icon_gift_box").GetComponent<icon_gift_box>();
		for(int i = 0; i < m_IconGift.Length; i++){
			m_IconGift[i] = Instantiate(item, item.transform.parent);
			m_IconGift[i].transform.localScale = new Vector3(1f, 1f, 1f);
			m_IconGift[i].gameObject.SetActive(true);
			m_IconGift[i].Init(this, i);
		}
		item.gameObject.SetActive(false);
		m_POPWait = transform.Find("pop_wait").gameObject;
		m_POPError = transform.Find("pop_error").gameObject;
		m_POPErrorText = m_POPError.transform.Find("text").GetComponent<Text>();
	}

	private IEnumerator CoroutineGetGiftInfo()
	{
		// Clears any earlier error and shows the wait popup; the short wait lets that popup draw
		// before the request runs.
		m_POPError.gameObject.SetActive(false);
		m_POPWait.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);

		WWWForm form = new WWWForm();
		form.AddField("id", DEF.GIFX_BOX_ID);
		var www = new WWW("https://gift-api.example/sc_excalibur_gift_info", form);
		while(!www.isDone);

		m_POPWait.gameObject.SetActive(false);
		// A non-empty string is a network error message, which is shown in the error popup and the
		// reply is not parsed.
		string check = DEF_NETWORK.CheckNeworkError(www);
		if(check.Length > 0)
		{
			m_POPError.gameObject.SetActive(true);
			m_POPErrorText.text = check;
		}
		else
		{
			// 성공!!
			string result = www.text;
			if (result.StartsWith("OK$") == true)
			{
				// The reply is split on '$': "OK$2$a$b" gives a count of 2, so icons 0 and 1 are
				// refreshed with "a" and "b" and icons 2 to 9 are turned off. With a count of 0,
				// the icons and the list keep their earlier state.
				string[] datas = result.Split('$');
				int check_count = int.Parse(datas[1]);
				if(check_count > 0)
				{
					m_Scroll.gameObject.SetActive(true);
					for(int i = 0; i < m_IconGift.Length; i++)
					{
						if(check_count > i)
						{
							m_IconGift[i].Refresh(datas[2 + i]);
						}else{
							m_IconGift[i].Off();
						}
					}
				}
			}
			else
			{
				// Any reply that does not start with OK$ hides the list.
				m_Scroll.gameObject.SetActive(false);
			}
		}
		yield return null;
	}

	public void GetGift(string nNumber, int nCount, GIFT nGift)
	{
		StartCoroutine(CoroutineGetGift(nNumber, nCount, nGift));
	}

	private IEnumerator CoroutineGetGift(string nNumber, int nCount, GIFT nGift)
	{
		m_POPError.gameObject.SetActive(false);
		m_POPWait.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);

		WWWForm form = new WWWForm();
		form.AddField("id", DEF.GIFX_BOX_ID);
		form.AddField("gift", nNumber);
		var www = new WWW("https://gift-api.example/sc_excalibur_gift_get", form);
		while(!www.isDone);

		m_POPWait.gameObject.SetActive(false);
		string check = DEF_NETWORK.CheckNeworkError(www);
		if(check.Length > 0)
		{
			m_POPError.gameObject.SetActive(true);
			m_POPErrorText.text = check;
		}
		else if (www.text.StartsWith("OK$") == true)
		{
			// 성공!!
			if(nGift == GIFT.JEWEL)
			{
				// 젬
				DEF.USE_JEWEL(nCount);
			}
			else if(nGift == GIFT.COIN)
			{
				// 코인
				DEF.USE_GOLD(nCount);
			}
			// Saving comes before the new info request, so the added amount is kept; the request
			// then redraws the list from the server.
			DEF.SAVE();
			OnClick_GetInfo();
		}
		else
		{
			m_Scroll.gameObject.SetActive(false);
		}
		yield return null;
	}

}
