/*
 * Connects the Tapjoy SDK when the component wakes and creates three placements (Offerwall,
 * RewardVideo, InterstitialVideo) once connection succeeds. It also forwards analytics events and
 * purchases to Tapjoy while connected. The Show methods only request content. The SDK later raises
 * the static request-success event, and its handler displays the content if any is available, so
 * display is asynchronous. The Request methods expect HandleConnectSuccess to have created the
 * placement fields beforehand.
 */
using UnityEngine;
using TapjoyUnity;

public class MyTapjoy : MonoBehaviour
{
    /// <summary>
    /// Each placement stays null until HandleConnectSuccess creates it, and is then reused for
    /// every request of that kind.
    /// </summary>
    private TJPlacement m_TapjoyReward;
    private TJPlacement m_TapjoyRewardVideo;
    private TJPlacement m_TapjoyInterstitialVideo;

    /// <summary>
    /// Searches the scene by object name on every call, so an object named MyTapjoy carrying this
    /// component must exist, or GetComponent is called on null.
    /// </summary>
    public static MyTapjoy GetInstance()
    {
        return GameObject.Find("MyTapjoy").GetComponent<MyTapjoy>();
    }

    /// <summary>
    /// While the SDK is not connected the event is dropped, not queued.
    /// </summary>
    public void Log(string nCategory, string nName, string nValue)
    {
        if (Tapjoy.IsConnected)
        {
            Tapjoy.TrackEvent(nCategory, nName, nValue);
        }
    }

    /// <summary>
    /// Only the product and amount reach Tapjoy, with the currency fixed to USD. nDetail is not
    /// sent.
    /// </summary>
    public void LogIAP_Google(string nDetail, string nProduct, double nDallor)
    {
        if (Tapjoy.IsConnected)
        {
            Tapjoy.TrackPurchase(nProduct, "USD", nDallor);
        }
        
    }
    
    /// <summary>
    /// These Show methods do not display anything themselves. Display happens in
    /// HandlePlacementRequestSuccess after the request returns.
    /// </summary>
    public void ShowOfferwall()
    {
        RequestOfferwall();
    }
    public void ShowRewardVideo()
    {
        RequestRewardVideo();
    }
    public void ShowInterstitialVideo()
    {
        RequestInterstitialVideo();
    }


    /// <summary>
    /// When not connected the request is only logged and is not retried.
    /// </summary>
    public void RequestOfferwall()
    {
        if (Tapjoy.IsConnected)
        {
            DEF.DEBUG("[Tapjoy] RequestOfferwall");
            m_TapjoyReward.RequestContent();
        } else {    DEF.DEBUG ("[Tapjoy] SDK must be connected before you can request content."); }
    }
    public void RequestRewardVideo()
    {
        if (Tapjoy.IsConnected) {
            DEF.DEBUG ("[Tapjoy] RequestRewardVideo");
            m_TapjoyRewardVideo.RequestContent();
        } else {    DEF.DEBUG ("[Tapjoy] SDK must be connected before you can request content."); }

    }
    public void RequestInterstitialVideo()
    {
        if (Tapjoy.IsConnected) {
            DEF.DEBUG ("[Tapjoy] RequestInterstitialVideo");
            m_TapjoyInterstitialVideo.RequestContent();
        } else {    DEF.DEBUG ("[Tapjoy] SDK must be connected before you can request content."); }
    }

    /// <summary>
    /// Handlers are added only when not yet connected, so a second instance created after
    /// connecting registers none of them; it makes its placements at once (after a scene reload).
    /// </summary>
    void Awake()
    {
        if (!Tapjoy.IsConnected)
        {
            // The balance request below is issued in the same first-connect branch, right after
            // the handlers are attached.
            Tapjoy.Connect();
            Tapjoy.OnConnectSuccess += HandleConnectSuccess;
            Tapjoy.OnConnectFailure += HandleConnectFailure;

            TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
            TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
            TJPlacement.OnContentReady += HandlePlacementContentReady;
            TJPlacement.OnContentShow += HandlePlacementOnContentShow;
            TJPlacement.OnContentDismiss += HandlePlacementOnContentDismiss;

            Tapjoy.GetCurrencyBalance();
        }
        else { HandleConnectSuccess(); }

    }
    void OnEnable()
    {
    }


    void OnDisable()
    {
    }

    /// <summary>
    /// The null checks keep existing placements, so a repeated call, such as the direct call from
    /// Awake, does not replace them.
    /// </summary>
    public void HandleConnectSuccess()
    {
        Debug.Log("################################### Tapjoy Connect Success ###################################");


        if (m_TapjoyReward == null)
        {
            m_TapjoyReward = TJPlacement.CreatePlacement("Offerwall");
        }

        if (m_TapjoyRewardVideo == null)
        {
            m_TapjoyRewardVideo = TJPlacement.CreatePlacement("RewardVideo");
        }

        if (m_TapjoyInterstitialVideo == null)
        {
            m_TapjoyInterstitialVideo = TJPlacement.CreatePlacement("InterstitialVideo");
        }
    }
    /// <summary>
    /// The placement events are static and shared by all three placements, so the placement name
    /// tells them apart. A successful request with content shows it immediately, which is what
    /// makes each Show method end in a display.
    /// </summary>
    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        Debug.Log("[TAPJOY] : HandlePlacementRequestSuccess");
        Debug.Log("[TAPJOY] : Request for " + placement.GetName() + " has success ");

        if (placement.IsContentAvailable())
        {
            placement.ShowContent();
        }
        else
        {
            Debug.Log("[TAPJOY] : No content available for " + placement.GetName());
        }
    }

    /// <summary>
    /// A failure is only logged; the caller gets no signal and nothing is retried.
    /// </summary>
    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        Debug.Log("[TAPJOY] : HandlePlacementRequestFailure");
        Debug.Log("[TAPJOY] : Request for " + placement.GetName() + " has failed because: " + error);

    }

    /// <summary>
    /// Content-ready, show and dismiss only log; no reward or game state is changed here.
    /// </summary>
    public void HandlePlacementContentReady(TJPlacement placement)
    {
        Debug.Log("[TAPJOY] : HandlePlacementContentReady");
        Debug.Log("[TAPJOY] : Request for " + placement.GetName());
    }

    public void HandlePlacementOnContentShow(TJPlacement placement)
    {
        Debug.Log("[TAPJOY] : HandlePlacementOnContentShow");
        Debug.Log("[TAPJOY] : Request for " + placement.GetName());
    }

    public void HandlePlacementOnContentDismiss(TJPlacement placement)
    {
        Debug.Log("[TAPJOY] : HandlePlacementOnContentDismiss");
        Debug.Log("[TAPJOY] : Request for " + placement.GetName());
    }


    public void HandleConnectFailure()
    {
        Debug.Log("Tapjoy Connect Failure");
    }

    /// <summary>
    /// The currency handlers only log; none of them changes game state.
    /// </summary>
    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        Debug.Log("[TAPJOY] : HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
    }

    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {
        Debug.Log("[TAPJOY] : HandleGetCurrencyBalanceResponseFailure: " + error);
    }

    public void HandleEarnedCurrency(string currencyName, int amount)
    {
        Debug.Log("[TAPJOY] : HandleEarnedCurrency: currencyName: " + currencyName + ", amount: " + amount);
    }

    public void HandleSpendCurrencyResponse(string currencyName, int balance)
    {
        Debug.Log("[TAPJOY] : HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
    }

    public void HandleSpendCurrencyResponseFailure(string error)
    {
        Debug.Log("[TAPJOY] : HandleSpendCurrencyResponseFailure: " + error);
    }


}
