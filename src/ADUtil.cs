using UnityEngine;

/// <summary>
/// Shows ads through the IAdsSdkWrap on the same object (a UnityADWrap is added when there is
/// none) and hands out what a watched rewarded video earns. When no rewarded video is ready, the
/// award is not given and a tip says so.
/// </summary>
public class ADUtil : MonoSingleton<ADUtil>
{
    /// <summary>
    /// Callbacks for one rewarded video: OnStart when it starts, OnFinish when watched to the end,
    /// OnError when it could not be shown.
    /// </summary>
    public class AdsDispResultRun
    {
        public System.Action OnStart;
        public System.Action OnFinish;
        public System.Action OnError;
    }

    private const string SAVE_NO_ADS = "NO_ADS_PURCHASED";
    /// <summary>
    /// Stars given by the gift video of the unlock panel.
    /// </summary>
    private const int FREE_AWARD_STARS = 200;
    /// <summary>
    /// The gift is offered only when no rewarded video has started within this many seconds.
    /// </summary>
    private const int GIFT_INTERVAL_SEC = 600;

    private IAdsSdkWrap _adsSdk;
    /// <summary>
    /// Unscaled time a rewarded video last started; none has yet, which counts as long ago.
    /// </summary>
    private float _lastAwardVideoTime = float.NegativeInfinity;

    /// <summary>
    /// This build shows ads, so the play limit and the ad prices apply.
    /// </summary>
    public static bool IsUsingAD()
    {
        return true;
    }

    public static bool IsNoAdsPurchased()
    {
        return GameSave.GetInt(SAVE_NO_ADS, 0) > 0;
    }

    /// <summary>
    /// Called only after the store reports the no-ads purchase.
    /// </summary>
    public static void SaveNoAdsPurchased()
    {
        GameSave.SetInt(SAVE_NO_ADS, 1);
    }

    void Awake()
    {
        _adsSdk = GetComponent<IAdsSdkWrap>();
        if (_adsSdk == null)
        {
            _adsSdk = gameObject.AddComponent<UnityADWrap>();
        }
        _adsSdk.InitAD();
    }

    public void ShowBannerAD()
    {
        if (!IsNoAdsPurchased())
        {
            _adsSdk.ShowBannerAd();
        }
    }

    public void HideBannerAD()
    {
        _adsSdk.HideBannerAd();
    }

    public void ShowVideoAD()
    {
        if (!IsNoAdsPurchased())
        {
            _adsSdk.ShowVideoAd();
        }
    }

    /// <summary>
    /// Restores plays: 5 below 12 earlier plays, 3 below 20, 2 below 30, else 1, as
    /// PowerPurchaseCtrl shows.
    /// </summary>
    public void ShowPowerVideoAD()
    {
        AdsDispResultRun rr = NewAwardRun();
        rr.OnFinish = delegate
        {
            int played = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1;
            int award = played < 12 ? 5 : (played < 20 ? 3 : (played < 30 ? 2 : 1));
            MonoSingleton<PlayLimitMgr>.Instance.AddLeftPL(award);
            MonoSingleton<UICanvas>.Instance.PowerPurchaseCtrl.Close();
        };
        ShowAwardVideo(rr);
    }

    /// <summary>
    /// With no-ads bought the multiplied award is given without a video.
    /// </summary>
    public void ShowMultiAwardVideoAD()
    {
        if (IsNoAdsPurchased())
        {
            GiveMultiAward();
            return;
        }
        AdsDispResultRun rr = NewAwardRun();
        rr.OnFinish = GiveMultiAward;
        ShowAwardVideo(rr);
    }

    public void ShowEndlessMultiAwardVideoAD()
    {
        if (IsNoAdsPurchased())
        {
            GiveEndlessMultiAward();
            return;
        }
        AdsDispResultRun rr = NewAwardRun();
        rr.OnFinish = GiveEndlessMultiAward;
        ShowAwardVideo(rr);
    }

    public void ShowFreeAwardVideo()
    {
        AdsDispResultRun rr = NewAwardRun();
        rr.OnFinish = delegate
        {
            GameGlobalData.AddStars(FREE_AWARD_STARS);
        };
        ShowAwardVideo(rr);
    }

    public bool IsGiftReady()
    {
        return _adsSdk.IsRewardVideoReady() && IsAwardVideoNotHitForLong(GIFT_INTERVAL_SEC);
    }

    public bool IsAwardVideoNotHitForLong(int sec)
    {
        return Time.unscaledTime - _lastAwardVideoTime > sec;
    }

    public void OnAwardVideoStart()
    {
        _lastAwardVideoTime = Time.unscaledTime;
    }

    private AdsDispResultRun NewAwardRun()
    {
        AdsDispResultRun rr = new AdsDispResultRun();
        rr.OnStart = OnAwardVideoStart;
        rr.OnError = delegate
        {
            MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_video_not_ready"), 2.2f);
        };
        return rr;
    }

    private void ShowAwardVideo(AdsDispResultRun rr)
    {
        if (!_adsSdk.ShowRewardVideoAd(rr))
        {
            rr.OnError();
        }
    }

    private void GiveMultiAward()
    {
        UIPanelGameOver panel = MonoSingleton<UICanvas>.Instance.PanelGameOver;
        int addition = panel.SavedGot * (panel.AwardMulti - 1);
        GameGlobalData.AddStars(addition);
        panel.RefreshAfterMultiAward(addition);
    }

    private void GiveEndlessMultiAward()
    {
        UIPanelGameOver panel = MonoSingleton<UICanvas>.Instance.PanelGameOver;
        int addition = panel.EndlessSavedGot * (panel.AwardMulti - 1);
        GameGlobalData.AddStars(addition);
        panel.RefreshEndlessAfterMultiAward(addition);
    }
}
