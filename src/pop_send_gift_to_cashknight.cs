/*
 * Drives a popup that sends a reward gift to a player ID on the ranking server. Refresh picks one
 * of two flows from DEF.SEND_RANKING_ID. With fewer than three characters it opens the make-ID
 * flow (question, input, server lookup, confirm); otherwise it opens the send flow, priced from
 * pop_cashknight.REWARD at the index given to Open. Both server calls run as coroutines that post
 * a WWWForm and show a busy overlay while they work. On failure they show an error overlay with
 * the returned text. Init must run before Open, since every panel reference is found there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class pop_send_gift_to_cashknight : MonoBehaviour
{
    /// <summary>
    /// Gift slot chosen by Open; it indexes both pop_cashknight.REWARD and
    /// DEF.GET_CASHKNIGHT_COUPON.
    /// </summary>
    private int m_Index;

    private pop_cashknight m_POPCashknight;

    private Move m_Motion;

    private Move m_POPMake;
    private GameObject m_InMake_First;
    private GameObject m_InMake_Notice;
    private GameObject m_InMake_Make;
    private InputField m_SubmitInput;
    private Move m_POPMakeConfirm;
    private Text m_TextMakeConfirm;

    private Move m_POPSend;
    private GameObject m_InSend_Button;
    private GameObject m_InSend_Modify;
    private Text m_InSend_ModifyText;
    private Text m_InSend_ButtonText;
    private Text m_InSend_ButtonCash;

    private GameObject m_POPNetworkING;
    private GameObject m_POPNetworkError;
    private Text m_POPNetworkErrorText;

    /// <summary>
    /// Latest input text, copied by InputValueChange. It is what the lookup posts and what
    /// OnClick_MakeConfirmOK stores.
    /// </summary>
    private string m_InputValue;

    public void Open(int nIndex)
    {
        m_Index = nIndex;
        gameObject.SetActive(true);
        m_Motion.StartMotion();
        m_POPMake.gameObject.SetActive(false);
        m_POPSend.gameObject.SetActive(false);
        Refresh();
    }
    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }

    public void OnClick_First_OK()
    {
        m_InMake_First.gameObject.SetActive(false);
        m_InMake_Notice.gameObject.SetActive(false);
        m_InMake_Make.gameObject.SetActive(true);
        m_InSend_Modify.gameObject.SetActive(false);
    }
    public void OnClick_First_NO()
    {
        m_InMake_First.gameObject.SetActive(false);
        // Answering no shows the notice panel instead of the ID input.
        m_InMake_Notice.gameObject.SetActive(true);
        m_InMake_Make.gameObject.SetActive(false);
        m_InSend_Modify.gameObject.SetActive(false);
    }
    public void OnClick_Input()
    {
        Network_Make();
    }
    public void OnClick_MakeConfirmNO()
    {
        m_POPMakeConfirm.gameObject.SetActive(false);
        m_InMake_Make.gameObject.SetActive(true);
    }
    public void OnClick_MakeConfirmOK()
    {
        m_POPMakeConfirm.gameObject.SetActive(false);

        // Stores the looked-up ID and saves. The following Refresh moves to the send flow if the
        // ID has at least three characters, or back to the opening question otherwise.
        DEF.SEND_RANKING_ID = m_InputValue;
        DEF.SAVE();
        Refresh();
    }

    public void OnClick_GoModify()
    {
        m_InSend_Button.gameObject.SetActive(false);
        m_InSend_Modify.gameObject.SetActive(true);
    }
    public void OnClick_GoSend()
    {
        m_InSend_Button.gameObject.SetActive(true);
        m_InSend_Modify.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reopens the input prefilled with the current ID, so it can be replaced through the same
    /// lookup and confirm steps.
    /// </summary>
    public void OnClick_Modify()
    {
        m_POPMake.gameObject.SetActive(true);
        m_InMake_First.gameObject.SetActive(false);
        m_InMake_Notice.gameObject.SetActive(false);
        m_InMake_Make.gameObject.SetActive(true);
        m_POPSend.gameObject.SetActive(false);

        m_SubmitInput.text = DEF.SEND_RANKING_ID;
    }
    public void OnClick_Send()
    {
        Network_Send();
    }

    private void Refresh()
    {
        m_POPMake.gameObject.SetActive(false);
        m_POPSend.gameObject.SetActive(false);

        // For example, an empty or two-character ID such as "ab" opens the make flow, while "abc"
        // opens the send flow.
        if (DEF.SEND_RANKING_ID.Length < 3)
        {
            m_POPMake.gameObject.SetActive(true);
            m_InMake_First.gameObject.SetActive(true);
            m_InMake_Notice.gameObject.SetActive(false);
            m_InMake_Make.gameObject.SetActive(false);
            m_POPMakeConfirm.gameObject.SetActive(false);
        }
        else
        {
            m_POPSend.gameObject.SetActive(true);
            m_InSend_Button.gameObject.SetActive(true);
            m_InSend_Modify.gameObject.SetActive(false);
            // The modify and send panels both show the same message, with [ID] replaced by the
            // stored ID.
            m_InSend_ModifyText.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_SEND_GIFT).Replace("[ID]", DEF.SEND_RANKING_ID);
            m_InSend_ButtonText.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_SEND_GIFT).Replace("[ID]", DEF.SEND_RANKING_ID);
            m_InSend_ButtonCash.text = DEF_UTILITY.GetMoneyText(pop_cashknight.REWARD[m_Index]);
        }
    }

    public void Init(pop_cashknight nPOPCashknight)
    {
        m_POPCashknight = nPOPCashknight;

        m_Motion = transform.Find("pop").GetComponent<Move>();

        m_POPMake = m_Motion.transform.Find("makeID").GetComponent<Move>();
        m_InMake_First = m_POPMake.transform.Find("first_question").gameObject;
        m_InMake_Notice = m_POPMake.transform.Find("notice_makeID").gameObject;
        m_InMake_Make = m_POPMake.transform.Find("button_make").gameObject;
        m_SubmitInput = m_InMake_Make.transform.Find("InputField").GetComponent<InputField>();
        m_POPMakeConfirm = m_POPMake.transform.Find("pop_confirm").GetComponent<Move>();
        m_TextMakeConfirm = m_POPMakeConfirm.transform.Find("text").GetComponent<Text>();

        m_POPSend = m_Motion.transform.Find("send").GetComponent<Move>();
        m_InSend_Button = m_POPSend.transform.Find("button_send").gameObject;
        m_InSend_Modify = m_POPSend.transform.Find("button_modify").gameObject;
        m_InSend_ModifyText = m_InSend_Modify.transform.Find("text").GetComponent<Text>();
        m_InSend_ButtonText = m_InSend_Button.transform.Find("text").GetComponent<Text>();
        m_InSend_ButtonCash = m_InSend_Button.transform.Find("cash").GetComponent<Text>();

        m_POPNetworkING = transform.Find("pop_network_ing").gameObject;
        m_POPNetworkError = transform.Find("pop_network_error").gameObject;
        m_POPNetworkErrorText = m_POPNetworkError.transform.Find("text").GetComponent<Text>();
    }

    public void InputValueChange()
    {
        m_InputValue = m_SubmitInput.text;
    }

    private void Network_Make()
    {
        StartCoroutine(CoroutineMake());
    }
    private IEnumerator CoroutineMake()
    {
        m_POPNetworkING.gameObject.SetActive(true);
        // The short wait gives the busy overlay time to appear before the request is built.
        yield return new WaitForSeconds(0.1f);

        WWWForm form = new WWWForm();
        form.AddField("id", m_InputValue);
        form.AddField("tel", MyDeviceInfo.TEL);
        form.AddField("version", MyDeviceInfo.VERSION_CODE);
        form.AddField("package", MyDeviceInfo.PACKAGE_NAME);
        form.AddField("language", MyDeviceInfo.LANGUAGE);
        form.AddField("giftID", DEF.GIFX_BOX_ID);
        form.AddField("cloudID", DEF.CLOUD_SAVED_ID);

        WWW send = new WWW("https://ranking.example/sc_cashknight_event_join_checkid", form);

        // 서버연결에 실패했는지 확인
        string strError = DEF_NETWORK.CheckNeworkError(send);

        // 서버 연결에 실패 했으면에러 메세지 출력
        if (strError.Length > 0)
        {
            m_POPNetworkError.gameObject.SetActive(true);
            m_POPNetworkErrorText.text = strError;
        }
        // 서버 연결에 성공 했으면
        else
        {
            string strValue = send.text;
            // OK$FIND means the ID exists, so the input is swapped for the confirm popup showing
            // that ID. OK$EMPTY shows a not-found error. Any other reply changes nothing except
            // that the busy overlay is hidden below.
            if (strValue.Equals("OK$FIND"))
            {
                m_InMake_Make.gameObject.SetActive(false);
                m_POPMakeConfirm.gameObject.SetActive(true);
                m_POPMakeConfirm.StartMotion();
                m_TextMakeConfirm.text = "CASHKNIGH ID :    <color=#00FFE4>\" [ID] \"</color>".Replace("[ID]", m_InputValue);
            }
            else if (strValue.Equals("OK$EMPTY"))
            {
                m_POPNetworkError.gameObject.SetActive(true);
                m_POPNetworkErrorText.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.ERROR_NO_EXIST);
            }
        }
        // Reached after either branch, so the busy overlay does not stay up once the reply is
        // handled.
        m_POPNetworkING.gameObject.SetActive(false);
        yield return null;
    }

    private void Network_Send()
    {
        StartCoroutine(CoroutineSend());
    }
    private IEnumerator CoroutineSend()
    {
        m_POPNetworkING.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        WWWForm form = new WWWForm();
        form.AddField("id", DEF.SEND_RANKING_ID);
        form.AddField("version", MyDeviceInfo.VERSION_CODE);
        // Posts this slot's reward amount alongside the slot index itself.
        form.AddField("gems", pop_cashknight.REWARD[m_Index]);
        form.AddField("gift", m_Index);
        form.AddField("package", MyDeviceInfo.PACKAGE_NAME);
        form.AddField("language", MyDeviceInfo.LANGUAGE);
        form.AddField("giftID", DEF.GIFX_BOX_ID);
        form.AddField("cloudID", DEF.CLOUD_SAVED_ID);

        WWW send = new WWW("https://ranking.example/sc_cashknight_event_sendgfit", form);

        // 서버연결에 실패했는지 확인
        string strError = DEF_NETWORK.CheckNeworkError(send);

        // 서버 연결에 실패 했으면에러 메세지 출력
        if (strError.Length > 0)
        {
            m_POPNetworkError.gameObject.SetActive(true);
            m_POPNetworkErrorText.text = strError;
        }
        // 서버 연결에 성공 했으면
        else
        {
            string strValue = send.text;
            // On OK$SUCCESS, the ID is recorded against this slot in DEF.GET_CASHKNIGHT_COUPON and
            // saved before the parent list refreshes and the popup closes.
            if (strValue.Equals("OK$SUCCESS"))
            {
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_SEND_GIFT).Replace("[ID]", DEF.SEND_RANKING_ID));
                DEF.GET_CASHKNIGHT_COUPON[m_Index] = DEF.SEND_RANKING_ID;
                DEF.SAVE();
                m_POPCashknight.Refresh();
                OnClick_Close();
            }
            else if (strValue.Equals("OK$ALREADY"))
            {
                // OK$ALREADY alerts and refreshes the parent but records nothing locally.
                pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_ALREADY_GIFT).Replace("[ID]", DEF.SEND_RANKING_ID));
                m_POPCashknight.Refresh();
                OnClick_Close();
            }
        }
        m_POPNetworkING.gameObject.SetActive(false);
        yield return null;
    }
}
