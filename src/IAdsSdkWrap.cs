/// <summary>
/// What ADUtil needs from an ad SDK; UnityADWrap implements it.
/// </summary>
public interface IAdsSdkWrap
{
    void InitAD();
    bool ShowBannerAd();
    void HideBannerAd();
    bool ShowVideoAd();
    bool IsRewardVideoReady();
    /// <summary>
    /// Returns false, without running any callback, when no rewarded video can be shown.
    /// </summary>
    bool ShowRewardVideoAd(ADUtil.AdsDispResultRun rr);
}
