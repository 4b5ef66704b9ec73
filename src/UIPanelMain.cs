/*
 * Sets up the main menu on start. It picks a background by screen aspect ratio, fades in the
 * monster image, briefly shows a cover background, counts the app open and shows the mobile
 * layout. Enabling the panel rechecks the no-ads button and the rate prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPanelMain : UIPanel
{
    public GameObject NormalBG;
    public GameObject WiderBG;
    
    public Image MonsterImg;
    public GameObject SafeBG;

    public GameObject NoADsBtn;

    public GameObject QQGroupNo;

    public GameObject PCCenter;
    public GameObject MobileCenter;

    public GameObject TouchConfigArea;

    public void Start()
    {
        // A ratio above 1.8 picks the wide background. A 2340x1080 screen gives about 2.17 and
        // uses WiderBG, while 1920x1080 gives about 1.78 and uses NormalBG.
        if(((float)Screen.width)/Screen.height > 1.8f)
        {
            NormalBG.SetActive(false);
            WiderBG.SetActive(true);
        } else
        {
            NormalBG.SetActive(true);
            WiderBG.SetActive(false);
        }

        MonsterImg.color = new Color(1, 1, 1, 0);
        MonsterImg.DOFade(1, 2.5f);
        SafeBG.SetActive(true);
        // Invoke looks up StopSafeBG by its name string, so renaming that method stops SafeBG from
        // being hidden after 0.6 seconds.
        Invoke("StopSafeBG", 0.6f);

        GameStatistic.SaveAddition(GameStatistic.EItem.GameAppOpenCnt, 1);

        NoADsBtn.SetActive(false);
        if(ADUtil.IsUsingAD() && (!ADUtil.IsNoAdsPurchased()))
        {
        }

        TouchConfigArea.SetActive(true);
        MobileCenter.SetActive(true);
        PCCenter.SetActive(false);
    }

    protected override void OnEnable()
    {
        if ((!ADUtil.IsUsingAD())||
                ADUtil.IsNoAdsPurchased())
        {
            NoADsBtn.SetActive(false);
        }

        base.OnEnable();

        MonoSingleton<UICanvas>.Instance.RateC.CheckAndPopRate();
    }

    public void HideNoAdBtn()
    {
        NoADsBtn.SetActive(false);
    }

    public void StopSafeBG()
    {
        SafeBG.SetActive(false);
    }

    public void OpenMissionPanel()
    {
        UICanvas.Instance.EnterMissionPanel();
    }

    public void OpenSubModePanel()
    {
        MonoSingleton<UICanvas>.Instance.EnterGuardSubModePanel(false, false);
    }

    public void ExitApp()
    {
        Application.Quit();
    }
}
