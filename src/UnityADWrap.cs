/*
 * Connects Unity Ads to the IAdsSdkWrap interface and receives its results as an
 * IUnityAdsListener. InitAD registers this object as listener and initializes the SDK.
 * ShowRewardVideoAd stores the caller's callbacks, runs OnStart and shows the rewarded placement.
 * OnUnityAdsDidFinish later runs OnFinish or OnError according to the result. The callbacks sit in
 * one shared slot, so a new show replaces any that are still pending.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADWrap : MonoBehaviour,IAdsSdkWrap, IUnityAdsListener {

	public const string gameID = "YOUR_UNITY_ADS_GAME_ID";

    static bool _testMode = false;

    private string _basicVideoPlacementId = "video";
    private string _rewardVideoPlacementId = "rewardedVideo";
    private string _bannerADPlacementId = "banner";

    /// <summary>
    /// Callbacks for the rewarded ad in progress; they are set when the ad is shown and cleared
    /// when that placement finishes with any result.
    /// </summary>
    protected ADUtil.AdsDispResultRun nextRewardRunResult;

    public void InitAD()
    {
        Advertisement.AddListener(this);
        Advertisement.Initialize(gameID, _testMode);
    }

    public bool ShowBannerAd()
    {
        return true;
    }

    public void HideBannerAd()
    {
    }

    public bool ShowVideoAd()
    {
        return true;
    }

    public bool IsRewardVideoReady()
    {
        return Advertisement.IsReady(_rewardVideoPlacementId);
    }

    public bool ShowRewardVideoAd(ADUtil.AdsDispResultRun rr)
    {
        // The ad is shown only when the SDK reports the placement ready; otherwise false is
        // returned and no callback runs.
        if (IsRewardVideoReady())
        {

            // Stored before Show so that the finish handler can reach it; a null rr is allowed
            // because every callback use is null-checked.
            nextRewardRunResult = rr;
			if (nextRewardRunResult != null && nextRewardRunResult.OnStart != null)
			{
				nextRewardRunResult.OnStart();
			}


            Advertisement.Show(_rewardVideoPlacementId);
            return true;
        }
        return false;
    }

    #region IUnityAdsListener interface methods
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Define conditional logic for each ad completion status:
        if (showResult == ShowResult.Finished)
        {
            // Reward the user for watching the ad to completion.
            if (placementId == _rewardVideoPlacementId)
            {
				if (nextRewardRunResult != null && nextRewardRunResult.OnFinish != null)
				{
					nextRewardRunResult.OnFinish();
				}
            }
        }
        else if (showResult == ShowResult.Skipped)
        {
            // Do not reward the user for skipping the ad.
        }
        else if (showResult == ShowResult.Failed)
        {

			if (placementId == _rewardVideoPlacementId && nextRewardRunResult != null && nextRewardRunResult.OnError != null)
			{
				nextRewardRunResult.OnError();
			}

            Debug.LogWarning("The ad did not finish due to an error.");
        }

        
        // Clearing after every result, skipped included, keeps a later finish from reusing these
        // callbacks.
        if (placementId == _rewardVideoPlacementId)
        {
            nextRewardRunResult = null;
        }
    }

    public void OnUnityAdsReady(string placementId)
    {
    }

    public void OnUnityAdsDidError(string message)
    {
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        // Optional actions to take when the end-users triggers an ad.
    }
    #endregion
}
