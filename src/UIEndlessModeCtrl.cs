using UnityEngine;

/// <summary>
/// Endless view of the mode panel: the player picks lighting and character, then starts
/// the run. With ads in use a start takes one play from the play limit, and none left opens the
/// power purchase instead.
/// </summary>
public class UIEndlessModeCtrl : MonoBehaviour
{
    public UIEndlessQuickStartCtrl QuickStartCtrl;

    /// <summary>
    /// Values of EndlessLevelModeCtrl.EIllumination.
    /// </summary>
    public void SetIllumination(int illumination)
    {
        EndlessLevelModeCtrl.SetNextToGoOptions(EndlessLevelModeCtrl.ESubMode.Arcade, (EndlessLevelModeCtrl.EIllumination)illumination, EndlessLevelModeCtrl.ToGoCharactor);
    }

    /// <summary>
    /// Values of ArcadeLevelModeCtrl.ECharactor.
    /// </summary>
    public void SetCharactor(int charactor)
    {
        EndlessLevelModeCtrl.SetNextToGoOptions(EndlessLevelModeCtrl.ESubMode.Arcade, EndlessLevelModeCtrl.ToGoIllumination, (ArcadeLevelModeCtrl.ECharactor)charactor);
    }

    public void StartEndless()
    {
        if (ADUtil.IsUsingAD())
        {
            if (!MonoSingleton<PlayLimitMgr>.Instance.CostPL())
            {
                MonoSingleton<UICanvas>.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
                return;
            }
        }
        MonoSingleton<GamePlayCtrl>.Instance.StartGame(GameDef.EGamePlayMode.Endless);
    }
}
