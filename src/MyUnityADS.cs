/*
 * Runs the banner, interstitial and rewarded ads, using Unity Monetization and Advertisements with
 * MyFyberFairBid alongside. For non-paying players, Start shows the Unity banner after one second
 * if it is ready, otherwise Fyber's. Interstitials go straight to Fyber. Rewarded videos try Fyber
 * first, then wait up to five seconds for the Unity placement. The requesting source is kept in
 * the static m_From, which GetReward reads when a video finishes. A second request before the
 * first finishes therefore redirects the reward to the later source.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Monetization;
using System.Collections;

public class MyUnityADS : MonoBehaviour
{
	public const string gameID = "UNITY_ADS_GAME_ID"; //UNITY_ADS_ID
	private bool testMode = false;
	public const string bannerPlacement = "banner";
	public const string rewardPlacementId = "rewardedVideo";
	public const string InterstitialPlacementId = "video";

    private bool m_ReadyBanner = false;
    public enum FROM
	{
		LEVEL_JUMP,
		MORE_CHANCE,
		REWARD_DOUBLE,
		SKILL_SPEED,
		SKILL_COIN,
		SKILL_WEAPON,
		FREE_COINx10,
		SKILL_SELL,
		SKILL_FAIL,
		RING
	}
	/// <summary>
	/// This is written by ShowRewardedAd and read by GetReward, both from the skip path and from
	/// AdFinished.
	/// </summary>
	public static FROM m_From;

    public static MyUnityADS GetInstance() { return GameObject.Find("MyUnityADS").GetComponent<MyUnityADS>(); }
    void Start () 
	{ 
		Monetization.Initialize (gameID, testMode); 

		
		if (DEF.PURCHASED_MONEY == 0)
		{
			StartCoroutine(ShowBannerWhenReady());
		}
	}
    /// <summary>
    /// The one-second delay gives initialization time before readiness is checked; if the banner is
    /// not ready, Fyber's banner is shown instead.
    /// </summary>
    IEnumerator ShowBannerWhenReady()
    {
		yield return new WaitForSeconds(1f);
        if( Advertisement.IsReady( bannerPlacement ) )
		{
			m_ReadyBanner = true;
			ShowBanner();
		}
		else{ MyFyberFairBid.GetInstance().ShowBanner();  }

		yield return null;
    }
    /// <summary>
    /// It falls back to Fyber whenever the Unity banner has not loaded, so some banner shows for
    /// non-paying players.
    /// </summary>
    public void ShowBanner()
    {
        if (DEF.PURCHASED_MONEY > 0) return;


		if (Advertisement.Banner.isLoaded)
		{
            DEF.DEBUG("ShowBanner Unity");
			Advertisement.Banner.Show( bannerPlacement );
		}
		else
		{
            DEF.DEBUG("ShowBanner");
            MyFyberFairBid.GetInstance().ShowBanner();
		}
    }

    /// <summary>
    /// Either network's banner may be the visible one, so the Unity banner is hidden when loaded,
    /// and Fyber's is hidden in every case.
    /// </summary>
    public void HiddenBanner()
    {
		if (Advertisement.Banner.isLoaded)
		{
            DEF.DEBUG("HiddenBanner Unity");
			Advertisement.Banner.Hide (false);
		}

        DEF.DEBUG("ShowBanner");
        MyFyberFairBid.GetInstance().HiddenBanner();
    }
    
    public void ShowInterstiltialAd () 
    { 
        if (DEF.PURCHASED_MONEY > 0) return;
		
        DEF.DEBUG ("ShowInterstiltialAd");

		StartCoroutine(ShowAdWhenReady());
    }
    IEnumerator ShowAdWhenReady()
    {
		MyFyberFairBid.GetInstance().ShowInterstitialAD();
		
		yield return null;
    }
    
    
    public bool IsReady () 
    { 
        if (Monetization.IsReady(rewardPlacementId))         {            return true;        }
        return false;
    } 

	/// <summary>
	/// When DEF.VIDEO_SKIP equals "VIDEO_SKIP", MORE_CHANCE grants the reward with no video;
	/// DEF.VIDEO_SKIP_JUMP does the same for LEVEL_JUMP.
	/// </summary>
	public void ShowRewardedAd (FROM nFrom) 
	{ 
		m_From = nFrom;

		if (DEF.VIDEO_SKIP.Equals("VIDEO_SKIP") && nFrom==FROM.MORE_CHANCE)
		{
			GetReward();return;
		}
		if (DEF.VIDEO_SKIP_JUMP.Equals("VIDEO_SKIP") && nFrom==FROM.LEVEL_JUMP)
		{
			GetReward();return;
		}


        StartCoroutine(WaitForAd());
	} 

    IEnumerator WaitForAd ()
    { 
		 // On the Fyber path this method only logs and grants no reward itself.
		 if (MyFyberFairBid.GetInstance().ShowRewardVideoAD())
		 {
			MyTapjoy.GetInstance().Log("VIDEO_FYBER", m_From.ToString(), "0");
		 }
		 else
		 {
			bool tPlay = false;
			// Waits one frame at a time, for up to 5 seconds, until the placement is ready; with no
			// fill by then there is no content and the empty-video alert opens.
			float tWait = 0;
			while (!Monetization.IsReady(rewardPlacementId) && tWait < 5f)  { tWait += Time.deltaTime; yield return null; }
			if (!tPlay)
			{
				ShowAdPlacementContent ad = null;
				// The as cast gives null both when no content exists after the wait and when the
				// content is of another type.
				ad = Monetization.GetPlacementContent(rewardPlacementId) as ShowAdPlacementContent;
				if (ad != null) 
				{
					ad.Show (AdFinished);

					// The count rises when the show starts, before its result is known.
					DEF.TOTAL_VIDEO_COUNT++;
					MyTapjoy.GetInstance().Log("VIDEO_UNITY", m_From.ToString(), "0");
				}
				else
				{
					MyTapjoy.GetInstance().Log("VIDEO_EMPTY", m_From.ToString(), "0");

					pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_EMPTY_VIDEO));
				}
			}
		 }

    } 


	/// <summary>
	/// Only Finished grants the reward. Failed is logged to Tapjoy, and Skipped grants nothing.
	/// </summary>
	private void AdFinished (UnityEngine.Monetization.ShowResult result) 
	{ 
		if (result == UnityEngine.Monetization.ShowResult.Finished) 
		{ 
			Debug.Log ("The ad was successfully shown."); 

			GetReward();
		} 
		else if (result == UnityEngine.Monetization.ShowResult.Failed) 
		{ 
			Debug.LogError ("The ad failed to be shown.");

			MyTapjoy.GetInstance().Log("VIDEO_FAIL", m_From.ToString(), "0");
		} 
		else if (result == UnityEngine.Monetization.ShowResult.Skipped) 
		{ 
			Debug.Log ("The ad was skipped before reaching the end.");  
		} 
	} 

    /// <summary>
    /// Sets one static flag chosen by m_From; for example, a finished RING video sets
    /// pop_ring.gFREE to true for that page to act on.
    /// </summary>
    public static void GetReward() 
	{
		switch(m_From)
		{
			case FROM.LEVEL_JUMP	: page_game.gLevelJump = true; break;
			case FROM.MORE_CHANCE	: page_game.gMoreChance = true; break;
			case FROM.REWARD_DOUBLE	: pop_save_box.gDoubleReward = true; break;

			case FROM.SKILL_SPEED	: page_field.gSkillSpeed = true; break;
			case FROM.SKILL_COIN	: page_field.gSkillCoin = true; break;
			case FROM.SKILL_WEAPON	: page_field.gSkillCostume = true; break;

			case FROM.FREE_COINx10	: page_shop.gFreeVideoCoin = true; break;
			case FROM.SKILL_SELL	: page_game.gSkillSell = true; break;
			case FROM.SKILL_FAIL	: page_game.gSkillFail = true; break;

			case FROM.RING			: pop_ring.gFREE = true; break;
		}
	}
}
