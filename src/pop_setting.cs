/*
 * Drives a settings popup: Init looks up child objects by path and must run before Open, which
 * shows the popup and refreshes the gift box and the sound icon. Buttons toggle sound and save it,
 * open platform services, and start a cloud save load or move. Load and Move need a non-empty
 * CLOUD_ID, otherwise they start a login. Otherwise a confirm popup appears, and its confirm
 * button runs a coroutine that posts to the server. Each coroutine shows a wait popup, then an
 * error text or an outcome chosen by the reply's prefix, and hides the wait popup at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class pop_setting : MonoBehaviour
{
    /// <summary>
    /// Root popup found under the child "pop"; every other lookup in Init is relative to it.
    /// </summary>
    private Move			m_Motion;
    private pop_gift_box	m_POPGiftBox;
    private Move			m_POPMove;
    private Move			m_POPLoad;
    private GameObject		m_POPSuccessMove;
    private GameObject		m_POPSuccessLoad;
    private GameObject		m_POPWait;
    private GameObject		m_POPError;
    private Text			m_POPErrorText;
    private Image			m_ImageSoundOff;
    private Image			m_ImageSoundOn;

    public void Open()
	{
        // In the Windows editor, or when TEL equals this fixed value, CLOUD_ID is set to that same
        // value, so Load and Move skip the login step.
        if(Application.platform == RuntimePlatform.WindowsEditor || MyDeviceInfo.TEL == "01012345678")
        {
            MyDeviceInfo.CLOUD_ID = "01012345678";
        }
        this.gameObject.SetActive(true);
		this.m_Motion.StartMotion();
        this.m_POPGiftBox.Refresh();
        RefreshSettingSoundIcon();
    }
	
	//--------------------------------------------------------------------------
	// click
	//--------------------------------------------------------------------------
	public void OnClick_Close()
	{
		this.gameObject.SetActive(false);		
	}
	
    public void OnClick_Achieve()
    {
        MyGameCenter.ShowAchievement();
    }

    public void OnClick_Ranking()
    {
        MyGameCenter.ShowLeaderBoard();
    }

    public void OnClick_Sound()
    {
        // SETTING_SOUND 0 means sound on. From 0 it becomes 1 and the BGM stops; from 1 it becomes
        // 0 and the information BGM plays. The value is saved before the icon refresh.
        DEF.SETTING_SOUND = (DEF.SETTING_SOUND==0) ? 1 : 0;
        if (DEF.SETTING_SOUND == 0) MySound.GetInstance().PlayBGM(MySound.BGM.INFOMATION);
        else
        {
            MySound.GetInstance().StopBGM();
        }
        DEF.SAVE();
        RefreshSettingSoundIcon();
	}
	
	public void OnClick_Email()
	{
		DEF_UTILITY.Email();
	}
	
	public void OnClick_Share()
	{
		DEF_UTILITY.Share();
	}
	
	public void OnClick_Facebook()
	{
		// On iOS and the macOS editor the button does nothing; elsewhere the Android plugin is
		// called with a page key chosen by the system language.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor) //ios
		{
			return;
		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
				MyAndroidPlugin.GetInstance().CallJavaFunc("GoFacebook", "FACEBOOK_PAGE_ID_KO" );
			else
				MyAndroidPlugin.GetInstance().CallJavaFunc("GoFacebook", "FACEBOOK_PAGE_ID" );
		}
	}
	
	public void OnClick_Load()
	{
        // An empty CLOUD_ID starts a login and returns without showing the confirm popup, so the
        // button must be pressed again after logging in.
        if(MyDeviceInfo.CLOUD_ID.Length < 1)
        {
            MyGameCenter.Login();
            return;
        }
		this.m_POPLoad.gameObject.SetActive(true);
		this.m_POPLoad.StartMotion();
	}

	public void OnClick_Move()
	{
        if (MyDeviceInfo.CLOUD_ID.Length < 1)
        {
            MyGameCenter.Login();
            return;
        }
		this.m_POPMove.gameObject.SetActive(true);
		this.m_POPMove.StartMotion();		
	}
	
	public void OnClick_Load_Confirm()
	{
		// The confirm popup is closed first; the coroutine then drives the wait, error and result
		// popups.
		this.m_POPLoad.gameObject.SetActive(false);		
        this.StartCoroutine(this.CoroutineLoadData());
    }

	public void OnClick_Move_Confirm()
	{
		this.m_POPMove.gameObject.SetActive(false);
		this.StartCoroutine(this.CoroutineMoveData());		
	}
	
	public void OnClick_GameOff()
	{
		Application.Quit(1);
    }

    public void OnClick_GameRestart()
    {
    }

    //--------------------------------------------------------------------------
    // refresh
    //--------------------------------------------------------------------------
    void RefreshSettingSoundIcon()
    {
        // Both icons are hidden first so that exactly one ends up visible: "on" for 0, "off" for
        // any other value.
        DEF_UTILITY.GameObjectSetEnable(m_ImageSoundOff.gameObject, false);
        DEF_UTILITY.GameObjectSetEnable(m_ImageSoundOn.gameObject, false);
        if (DEF.SETTING_SOUND == 0) DEF_UTILITY.GameObjectSetEnable(m_ImageSoundOn.gameObject, true);
        else DEF_UTILITY.GameObjectSetEnable(m_ImageSoundOff.gameObject, true);
    }
    //--------------------------------------------------------------------------
    // init
    //--------------------------------------------------------------------------
    public void Init()
	{
        // Lookups use fixed child names. If a child is renamed, Find returns null and the
        // following GetComponent throws. The gift box is initialised here, before Open calls its
        // Refresh.
        this.m_Motion = this.transform.Find("pop").GetComponent<Move>();
        this.m_POPGiftBox = m_Motion.transform.Find("pop_gift_box").GetComponent<pop_gift_box>();
        this.m_POPGiftBox.Init();
        this.m_POPMove = m_Motion.transform.Find("pop_data_move").GetComponent<Move>();
        this.m_POPLoad = m_Motion.transform.Find("pop_data_load").GetComponent<Move>();
        this.m_POPSuccessMove = m_Motion.transform.Find("pop_success_move").gameObject;
        this.m_POPSuccessLoad = m_Motion.transform.Find("pop_success_load").gameObject;
        this.m_POPWait = m_Motion.transform.Find("pop_network_wait").gameObject;
        this.m_POPError = m_Motion.transform.Find("pop_network_error").gameObject;
        this.m_POPErrorText = this.m_POPError.transform.Find("text").GetComponent<Text>();
        this.m_ImageSoundOff = this.m_Motion.transform.Find("setting").Find("sound").Find("off").GetComponent<Image>();
        this.m_ImageSoundOn = this.m_Motion.transform.Find("setting").Find("sound").Find("on").GetComponent<Image>();
    }

    //--------------------------------------------------------------------------
    // coroutine
    //--------------------------------------------------------------------------
    IEnumerator CoroutineLoadData()
	{
        // The error popup is reset so that a message from an earlier attempt does not remain. The
        // short wait lets the wait popup appear before the request.
        m_POPWait.gameObject.SetActive(true);
        m_POPError.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        WWWForm _form = new WWWForm();
        _form.AddField("cloudid", MyDeviceInfo.CLOUD_ID);
        WWW _www;
        _www = new WWW("https://game-server.example/sc_excalibur_data_load", _form);
        // A non-empty result is treated as an error message and shown in the error popup; the
        // reply is not parsed.
        string _result = DEF_NETWORK.CheckNeworkError(_www);
        if (_result.Length > 0)
        {
            m_POPError.gameObject.SetActive(true);
            m_POPErrorText.text = _result;
        }
        else
        {
            if (_www.text.StartsWith("OK$SUCCESS"))
            {
                DEF.gSaveBlock = true;
                // Replace removes the marker wherever it occurs, so a reply of "OK$SUCCESS$abc"
                // yields "abc". That value is kept in gSaveData and stored under the
                // gSaveExcalibur key.
                DEF.gSaveData = _www.text.Replace("OK$SUCCESS$", "");
                EncryptedPlayerPrefs.SetString("gSaveExcalibur", DEF.gSaveData);
                m_POPSuccessLoad.gameObject.SetActive(true);
            }
            else if (_www.text.StartsWith("OK$ALREADY"))
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_ALREADY_LOAD_DATA));
            }
            else if (_www.text.StartsWith("OK$EMPTY"))
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_EMPTY_DATA));
            }
            else
            {
                // Any reply without a known prefix gets a fixed alert text.
                pop_alert.GetInstance().Open("Unknown Packet");
            }
        }
        m_POPWait.gameObject.SetActive(false);
        yield return null;
    }

	IEnumerator CoroutineMoveData()
	{
        m_POPWait.gameObject.SetActive(true);
        m_POPError.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        WWWForm _form = new WWWForm();
        _form.AddField("cloudid", MyDeviceInfo.CLOUD_ID);
        // The current in-memory save data and the gift box ID are sent along with the cloud ID.
        _form.AddField("data", DEF.gSaveData);
        _form.AddField("giftid", DEF.GIFX_BOX_ID);
        WWW _www;
        _www = new WWW("https://game-server.example/sc_excalibur_data_move", _form);
        string _result = DEF_NETWORK.CheckNeworkError(_www);
        if (_result.Length > 0)
        {
            m_POPError.gameObject.SetActive(true);
            m_POPErrorText.text = _result;   
		}
		else
		{			
			// OK$FIRST is handled the same as OK$SUCCESS. Unlike Load, a successful move changes
			// no local data here.
			if(_www.text.StartsWith("OK$SUCCESS") || _www.text.StartsWith("OK$FIRST"))
			{
                
                m_POPSuccessMove.gameObject.SetActive(true);
			}
			else if(_www.text.StartsWith("OK$ALREADY"))
			{
                    pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_ALREADY_MOVE_DATA));                
			}
            else
            {
                pop_alert.GetInstance().Open("Unknown Packet");
            }
		}
        // The wait popup is hidden on every path, whether or not an error occurred.
        m_POPWait.gameObject.SetActive(false);
        yield return null;
        yield return null;

    }
}
