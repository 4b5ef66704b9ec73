/*
 * Pauses play while shown. Enabling turns off player control and adds a stop vote to GamePlayCtrl,
 * and disabling reverses both, so every enable has to be matched by a disable to keep the votes
 * balanced.
 */
using UnityEngine;

public class UIPanelPause : UIPanel
{
    public GameObject NoAdsVerArea;
    public GameObject AdsVerArea;

    public GameObject MobileArea;
    public GameObject PCArea;

    protected override void OnEnable()
    {
        base.OnEnable();
        MonoSingleton<GamePlayCtrl>.Instance.PlayCtrlAble = false;
        MonoSingleton<GamePlayCtrl>.Instance.AddVoteStopCtrl();
        MobileArea.SetActive(true);
        PCArea.SetActive(false);

        // AdsVerArea shows when ads are in use, and also in Endless mode without ads. NoAdsVerArea
        // shows only for other modes without ads.
        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.ShowBannerAD();
            NoAdsVerArea.SetActive(false);
            AdsVerArea.SetActive(true);
        }
        else
        {
            if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
            {
                NoAdsVerArea.SetActive(false);
                AdsVerArea.SetActive(true);
            }
            else
            {
                NoAdsVerArea.SetActive(true);
                AdsVerArea.SetActive(false);
            }
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        MonoSingleton<GamePlayCtrl>.Instance.PlayCtrlAble = true;
        MonoSingleton<GamePlayCtrl>.Instance.RemoveVoteStopCtrl();

        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.HideBannerAD();
        }
    }

    public void Exit()
    {
        // The game-end ad check runs before the canvas's AdaptExit.
        MonoSingleton<UICanvas>.Instance.PanelGameOver.CheckPlayGameEndAds();
        MonoSingleton<UICanvas>.Instance.AdaptExit();
    }
}
