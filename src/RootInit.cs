/*
 * Starts the game scene and switches between its pages. Awake sets device and save values, loads
 * the shared tables, finds each page and popup under this object, and gives the pages a reference
 * back to it so they can call the MovePage methods. Each MovePage method turns off the other three
 * of the intro, information, game and field pages, opens the chosen page and asks for a banner ad.
 * A coroutine started from Awake posts player stats to a server and acts on the reply's prefix: it
 * stores the server time, shows the upgrade popup or shows the block popup. FixedUpdate runs the
 * field and shop realtime updates and watches for Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;

using System.Security.Cryptography;

public class RootInit : MonoBehaviour
{
	/// <summary>
	/// Counts returns from the game to the information page; the tenth, twentieth and later
	/// multiples of ten also show an interstitial ad. Nothing shown here resets it.
	/// </summary>
	private int m_Count;
	private page_intro m_PageIntro;
	private page_infomation m_PageInfo;
	private page_game m_PageGame;
	private page_field m_PageField;
	private page_shop m_PageShop;
	private GameObject m_POPNetwork;
	private GameObject m_POPGameOFF;

    // UPGRADE
    private GameObject m_POPUpgrade;
    private Text m_POPUpgradeText;

    // BLOCK
    private GameObject m_POPBlock;
    private Text m_POPBlockText;

    // VECTOR CACHE
    private Vector3 m_TempVec = new Vector3();

    /// <summary>
    /// Cleared at the start of every FixedUpdate step and set in the step that sees Escape
    /// released, so it reads true only until the next step runs.
    /// </summary>
    public static bool gBackKey = false;

	public void MovePageInfo(bool nFromGame)
	{
		m_PageIntro.gameObject.SetActive(false);
		m_PageInfo.gameObject.SetActive(true);
		m_PageInfo.Open(nFromGame);
		m_PageGame.gameObject.SetActive(false);
		m_PageField.gameObject.SetActive(false);

		MyUnityADS.GetInstance().ShowBanner();

		if(nFromGame)
		{
			m_Count++;
			// Example: m_Count goes from 9 to 10, 10 % 10 is 0, so the interstitial is shown; at
			// 11 it is not.
			if(m_Count % 10==0)
			{
				MyUnityADS.GetInstance().ShowInterstiltialAd();
			}
		}
	}
	public void MovePageGame()
	{
		m_PageIntro.gameObject.SetActive(false);
		m_PageInfo.gameObject.SetActive(false);
		m_PageGame.gameObject.SetActive(true);
		m_PageGame.Open();
		m_PageField.gameObject.SetActive(false);

		MyUnityADS.GetInstance().ShowBanner();
	}
	public void MovePageField()
	{
		m_PageIntro.gameObject.SetActive(false);
		m_PageInfo.gameObject.SetActive(false);
		m_PageGame.gameObject.SetActive(false);
		m_PageField.gameObject.SetActive(true);
		m_PageField.Open();

		MyUnityADS.GetInstance().ShowBanner();
	}

	public void OnClick_Upgrade()
	{
        DEF_UTILITY.GoMarket();
	}
	public void OnClick_Exit()
	{
		// Saves before quitting so the current state is written first; Quit is passed exit code 1.
		DEF.SAVE();
		Application.Quit(1);
	}

	public void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MyDeviceInfo.PACKAGE_NAME = "com.jalrato.excalibur";
        MyDeviceInfo.LANGUAGE = Application.systemLanguage.ToString();

        // In the Windows editor, fixed identifiers replace the device values.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            MyDeviceInfo.CLOUD_ID = "TEST";
            MyDeviceInfo.TEL = "01000000000";
        }

        DEF.Init();

        if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			DEF.VIDEO_SKIP = "VIDEO_SKIP";
			DEF.VIDEO_SKIP_JUMP = "VIDEO_SKIP";
		}

		DEF.LOAD();

		// A gift id shorter than three characters counts as missing, so a new one is made (a fixed
		// one in the editor) and saved at once, and later launches load it instead of making
		// another.
		if(DEF.GIFX_BOX_ID.Length < 3)
		{
			DEF.GIFX_BOX_ID = MyDeviceInfo.MAKE_GIFT_ID();

            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                DEF.GIFX_BOX_ID = "GRRXCGCQBCBTWGWCBCTWB";
            }

            DEF.DEBUG("----------------------------------");
			DEF.DEBUG("DEF.GIFX_BOX_ID");
			DEF.DEBUG(DEF.GIFX_BOX_ID);
			DEF.DEBUG("----------------------------------");

			DEF.SAVE();
		}

		// Must be assigned before StartCoroutine, because the coroutine runs up to its first yield
		// inside that call and activates this popup there.
		m_POPNetwork = transform.Find("pop_network").gameObject;

		StartCoroutine(CoroutineSetUserData());
        
		DEF_Sprite.Load();
		DEF_Balance.Init();
		DEF_Language.Init();

		m_PageIntro = transform.Find("page_intro").GetComponent<page_intro>();
        m_PageIntro.Init(this);
		m_PageInfo = transform.Find("page_infomation").GetComponent<page_infomation>();
        m_PageInfo.Init(this);
		m_PageGame = transform.Find("page_game").GetComponent<page_game>();
        m_PageGame.Init(this);
        m_PageField = transform.Find("page_field").GetComponent<page_field>();
        m_PageField.Init(this);
        // The shop gets an Init without this reference, and no MovePage method turns it on or off.
        m_PageShop = transform.Find("page_shop").GetComponent<page_shop>();
        m_PageShop.Init();

        // Start state: only the intro page is visible.
        m_PageIntro.gameObject.SetActive(true);
		m_PageInfo.gameObject.SetActive(false);
		m_PageGame.gameObject.SetActive(false);
        m_PageField.gameObject.SetActive(false);

		m_POPGameOFF = transform.Find("pop_gameoff").gameObject;

		// UPGRADE
        m_POPUpgrade = transform.Find("pop_upgrade").gameObject;
        m_POPUpgradeText = m_POPUpgrade.transform.Find("text").GetComponent<Text>();

        // BLOCK
        m_POPBlock = transform.Find("pop_block").gameObject;
        m_POPBlockText = m_POPBlock.transform.Find("text").GetComponent<Text>();

        AdjustPagePosition();
    }
    /// <summary>
    /// Places the pages by DEF.PURCHASED_MONEY: at 0, intro, info and game sit at the origin and
    /// the field at y -100; any other value moves them to y -10, -30, -20 and -170.
    /// </summary>
    public void AdjustPagePosition()
    {
        if(DEF.PURCHASED_MONEY == 0)
        {
            m_TempVec.Set(0.0f, 0.0f, 0.0f);
            m_PageIntro.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, 0.0f, 0.0f);
            m_PageInfo.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, 0.0f, 0.0f);
            m_PageGame.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, -100.0f, 0.0f);
            m_PageField.transform.localPosition = m_TempVec;
        }
        else
        {
            m_TempVec.Set(0.0f, -10.0f, 0.0f);
            m_PageIntro.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, -30.0f, 0.0f);
            m_PageInfo.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, -20.0f, 0.0f);
            m_PageGame.transform.localPosition = m_TempVec;
            m_TempVec.Set(0.0f, -170.0f, 0.0f);
            m_PageField.transform.localPosition = m_TempVec;
        }
    }
    
    /// <summary>
    /// Runs once per physics step, not once per rendered frame, so these updates follow the fixed
    /// timestep.
    /// </summary>
    private void FixedUpdate()
	{
		m_PageField.RealTimeUpdate();
		m_PageShop.RealTimeUpdate();

		DEF_Ring.CHECK_FREE();

		gBackKey = false;
		if (Input.GetKeyUp(KeyCode.Escape))
		{
            m_POPGameOFF.gameObject.SetActive(true);
			gBackKey = true;
        }
    }

	/// <summary>
	/// Shows the network popup, waits 0.2 seconds, then posts the player stats. The popup is closed
	/// again on every path that reaches the end.
	/// </summary>
	private IEnumerator CoroutineSetUserData()
	{
		m_POPNetwork.gameObject.SetActive(true);

		yield return new WaitForSeconds(0.2f);

		WWWForm _Form = new WWWForm();
		_Form.AddField("tel",		MyDeviceInfo.TEL);
		_Form.AddField("cloudid",	DEF.CLOUD_SAVED_ID);
		_Form.AddField("giftid",	DEF.GIFX_BOX_ID);
		_Form.AddField("upcount",	DEF.CHECK_GO_COUNT.ToString());
		_Form.AddField("sword",		DEF.BEST_SWORD.ToString());
		_Form.AddField("monster",   DEF.MONSTER.ToString());
		_Form.AddField("usecash",   DEF.USE_TOTAL_CASH.ToString());
        _Form.AddField("usegold", DEF.USE_TOTAL_GOLD.ToString());

		WWW _Web = new WWW("https://api.game-server.example/sc_excalibur_userinfo", _Form);
		// Only a network error skips the reply (UPGRADE$ and BLOCK$ replies fail the "OK$" check
		// but are read below). On an error nothing is shown and only the network popup is closed.
		if(!DEF_NETWORK.CheckNeworkError(_Web).StartsWith("Network Error"))
		{
			string strData = _Web.text;
			// Replace removes every "OK$" in the text, not only the prefix; for a reply of
			// "OK$12345" the server time becomes 12345. long.Parse throws if what remains is not a
			// whole number.
			if(strData.StartsWith("OK$"))
			{
				DEF_NETWORK.SERVER_TIME = long.Parse(_Web.text.Replace("OK$", ""));

				DEF.DEBUG("---------------------");
				DEF.DEBUG("SERVER_TIME : " + DEF_NETWORK.SERVER_TIME);
				DEF.DEBUG("---------------------");

				// The one-time registration is tried only after an OK reply.
				RegisteredConvertingSystem();
			}
			else if(strData.StartsWith("UPGRADE$"))
			{
				string str = strData.Replace("UPGRADE$", "");
				
				m_POPUpgrade.gameObject.SetActive(true);
	            m_POPUpgradeText.text = str;
	        }
			else if (strData.StartsWith("BLOCK$"))
	        {
				string str = strData.Replace("BLOCK$", "");

				m_POPBlock.gameObject.SetActive(true);
				m_POPBlockText.text = str;
			}
		}

        m_POPNetwork.gameObject.SetActive(false);

		yield return null;
	}

	/// <summary>
	/// Runs its request once per install: it returns at once when DEF.CONVERT_REGISTER is above 0.
	/// On an error it returns before setting the flag, so a later launch tries again. Any reply
	/// without an error sets the flag, even one matching neither known prefix. No DEF.SAVE call
	/// follows here.
	/// </summary>
	private void RegisteredConvertingSystem()
	{
		if(DEF.CONVERT_REGISTER > 0)
		{
			return;
		}

		WWWForm _Form = new WWWForm();

		_Form.AddField("tel",		MyDeviceInfo.TEL);
		_Form.AddField("cloudid",	DEF.CLOUD_SAVED_ID);
		_Form.AddField("giftid",	DEF.GIFX_BOX_ID);
		_Form.AddField("version",	MyDeviceInfo.VERSION_CODE);
		_Form.AddField("package",	MyDeviceInfo.PACKAGE_NAME);
		_Form.AddField("language",	MyDeviceInfo.LANGUAGE);

		WWW _Web = new WWW("https://ranking.game-server.example/sc_cashknight_event_join_converting", _Form);
		// This check treats any non-empty error string as a failure, which is stricter than the
		// "Network Error" prefix test in the coroutine.
		if(DEF_NETWORK.CheckNeworkError(_Web).Length > 0)
		{
			DEF.DEBUG("---------------------");
			DEF.DEBUG("FAIL CONVERT SYSTEM REGISTERED");
			DEF.DEBUG("---------------------");

			return;
		}
			
		string strData = _Web.text;

		DEF.DEBUG("---------------------");
		if(strData.StartsWith("OK$SUCCESS"))
		{
			DEF.DEBUG("SUCCESS CONVERT SYSTEM REGISTERED");
		}
		else if(strData.StartsWith("OK$ALREADY"))
		{
			DEF.DEBUG("ALREADY CONVERT SYSTEM REGISTERED");
		}
		DEF.DEBUG("---------------------");

		DEF.CONVERT_REGISTER = 1;
	}
}
