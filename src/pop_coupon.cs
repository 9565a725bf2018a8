/*
 * Redeems a coupon code typed into a popup by posting it to a coupon server, along with save and
 * device identifiers, then shows an error popup or a reward popup. Start caches the child popups,
 * and InputValueChange keeps the typed text. OnClick_Use runs CoroutineUse, which shows a wait
 * popup, sends the form and branches on the reply's prefix. It credits and saves any jewels won,
 * then hides the wait popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ScottGarland;

public class pop_coupon : MonoBehaviour
{
    private InputField m_SubmitInput;
    /// <summary>
    /// Text posted as the coupon. It is the value cached by InputValueChange, not read from the
    /// field at send time, and it starts empty.
    /// </summary>
    private string m_InputValue = "";

    private GameObject m_POPNetworkING;
    private GameObject m_POPNetworkError;
    private Text m_POPNetworkErrorText;

    private GameObject m_POPGetGift;
    private Text m_POPGetGiftText;

    //---------------------------------------------------------------------------------
    public void OnClick_Use()
    {
        Network_Use();
    }

    // Use this for initialization
    void Start()
    {
        m_SubmitInput = transform.Find("InputField").GetComponent<InputField>();

        m_POPNetworkING = transform.Find("pop_wait").gameObject;
        m_POPNetworkError = transform.Find("pop_error").gameObject;
        m_POPNetworkErrorText = m_POPNetworkError.transform.Find("text").GetComponent<Text>();

        m_POPGetGift = transform.Find("pop_result").gameObject;
        m_POPGetGiftText = m_POPGetGift.transform.Find("text").GetComponent<Text>();
    }

    //---------------------------------------------------------------------------------
    public void InputValueChange()
    {
        m_InputValue = m_SubmitInput.text;
    }

    //---------------------------------------------------------------------------------
    #region 네트워크

    void Network_Use()
    {
        StartCoroutine(CoroutineUse());
    }

    IEnumerator CoroutineUse()
    {
        m_POPNetworkING.gameObject.SetActive(true);

        // Yields 0.1 seconds so the wait popup can appear before the request is built.
        yield return new WaitForSeconds(0.1f);

        WWWForm form = new WWWForm();
        form.AddField("cloudID", DEF.CLOUD_SAVED_ID);
        form.AddField("coupon", m_InputValue);
        form.AddField("giftid", DEF.GIFX_BOX_ID);
        form.AddField("version", MyDeviceInfo.VERSION_CODE);
        form.AddField("package", MyDeviceInfo.PACKAGE_NAME);

        WWW www = new WWW("https://coupon-api.example/sc_excalibur_coupon", form);

        // A non-empty string from the check is shown as it is in the error popup. An empty one
        // means the reply text is read instead.
        string error = DEF_NETWORK.CheckNeworkError(www);

        if (error.Length > 0)
        {
            m_POPNetworkError.gameObject.SetActive(true);
            m_POPNetworkErrorText.text = error;
        }
        else
        {
            var resultString = www.text;

            // Replies are matched by prefix. A reply matching none of the three leaves every
            // result popup hidden.
            if (resultString.StartsWith("OK$ALREADY"))
            {
                m_POPNetworkError.gameObject.SetActive(true);
                m_POPNetworkErrorText.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.ERROR_COUPON_ALREADY);
            }
            else if (resultString.StartsWith("OK$INVALID"))
            {
                m_POPNetworkError.gameObject.SetActive(true);
                m_POPNetworkErrorText.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.ERROR_COUPON_INVALID);
            }
            else if (resultString.StartsWith("OK$SUCCESS$"))
            {
                // For a reply such as "OK$SUCCESS$500", the prefix is stripped, leaving "500",
                // which parses to 500 jewels.
                resultString = resultString.Replace("OK$SUCCESS$", "");
                int jewel = int.Parse(resultString);

                m_POPGetGift.gameObject.SetActive(true);
                m_POPGetGiftText.text = jewel.ToString();

                // Passes the amount as a positive value, while the emblem popups pass negative
                // amounts to spend.
                DEF.USE_JEWEL(jewel);
                DEF.SAVE();
            }
        }

        m_POPNetworkING.gameObject.SetActive(false);

        yield return null;
    }


    #endregion
}
