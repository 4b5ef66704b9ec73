/*
 * Runs the game-mode picker panel. Each Show method turns on exactly one of three views: the mode
 * list, arcade options or endless options. Enabling the panel always returns to the mode list, and
 * past a play-count threshold it shows a banner ad that disabling hides. Other entry points start
 * a game directly, either as a tutorial or, after twenty calls, as a developer arcade run at a
 * fixed start level.
 */
using UnityEngine;

public class UIPanelGuardSubMode : UIPanel
{
    public GameObject ModeSelect;
    public GameObject ModeSelectPC;

    public UIArcadeModeOptionCtrl ArcadeModeCtrl;
    public UIEndlessModeCtrl EndlessModeCtrl;

    public UIScrollFocus PlayModeScrollFocus;

    /// <summary>
    /// Counts calls to GoBoss1Dev and GoBossFinalDev separately. Each counter goes back to zero
    /// only when it reaches 20 and starts a run, so the count survives the panel being disabled and
    /// enabled.
    /// </summary>
    int _boss1DevCnt = 0;
    int _bossFinalDevCnt = 0;

    protected override void OnEnable()
    {
        base.OnEnable();
        ShowAsModeSelect();

        // PlayTimes minus one must exceed 10. A PlayTimes of 11 gives 10 and shows no banner,
        // while 12 gives 11 and shows it.
        if (ADUtil.IsUsingAD() &&
                ((GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1) > 10))
        {
            MonoSingleton<ADUtil>.Instance.ShowBannerAD();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Hides the banner whenever ads are in use, even when OnEnable did not show it.
        if(ADUtil.IsUsingAD())
            MonoSingleton<ADUtil>.Instance.HideBannerAD();
    }

    public void Start()
    {
    }

    public void ShowAsModeSelect()
    {
        ModeSelect.gameObject.SetActive(true);
        ArcadeModeCtrl.gameObject.SetActive(false);
        EndlessModeCtrl.gameObject.SetActive(false);
    }

    public void ShowAsDefenseOptionSelect()
    {
        ModeSelect.gameObject.SetActive(false);
        ArcadeModeCtrl.gameObject.SetActive(true);
        EndlessModeCtrl.gameObject.SetActive(false);
    }

    public void ShowEndlessMode()
    {
        ModeSelect.gameObject.SetActive(false);
        ArcadeModeCtrl.gameObject.SetActive(false);
        EndlessModeCtrl.gameObject.SetActive(true);
    }

    public void StartAsTutorial()
    {
        // Difficulty, character and the tutorial flag are all written before StartGame is called.
        GamePlayCtrl.Instance.ArcadeDifficulty = ArcadeLevelModeCtrl.EDifficulty.Normal;
        GamePlayCtrl.Instance.ArcadeCharactor = ArcadeLevelModeCtrl.ECharactor.Hunk;
        GamePlayCtrl.Instance.ArcadeShouldGoTutorial = true;
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
    }

    public void GoBoss1Dev()
    {
        _boss1DevCnt++;
        if(_boss1DevCnt >= 20)
        {
            _boss1DevCnt = 0;
            // Switches the shared dev controller to arcade dev mode before starting. This run uses
            // Normal difficulty at start level 12, while the final variant below uses Hard at 17.
            GamePlayCtrl.Instance.Dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
            GamePlayCtrl.Instance.Dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Normal;
            GamePlayCtrl.Instance.Dev.ArcadeStartLevel = 12;
            GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        }
    }

    public void GoBossFinalDev()
    {
        _bossFinalDevCnt++;
        if (_bossFinalDevCnt >= 20)
        {
            _bossFinalDevCnt = 0;
            GamePlayCtrl.Instance.Dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
            GamePlayCtrl.Instance.Dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Hard;
            GamePlayCtrl.Instance.Dev.ArcadeStartLevel = 17;
            GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        }
    }
}
