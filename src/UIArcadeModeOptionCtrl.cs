using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arcade view of the mode panel: the player picks difficulty and character, whose star cost is
/// shown, then starts. A start needs the stars (and, with ads in use, a play left in the play
/// limit, else the power purchase opens); both are taken only when the start goes ahead.
/// </summary>
public class UIArcadeModeOptionCtrl : MonoBehaviour
{
    public Text TxtCost;

    protected void OnEnable()
    {
        RefreshCost();
    }

    /// <summary>
    /// Values of ArcadeLevelModeCtrl.EDifficulty.
    /// </summary>
    public void SetDifficulty(int difficulty)
    {
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeDifficulty = (ArcadeLevelModeCtrl.EDifficulty)difficulty;
    }

    /// <summary>
    /// Values of ArcadeLevelModeCtrl.ECharactor.
    /// </summary>
    public void SetCharactor(int charactor)
    {
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeCharactor = (ArcadeLevelModeCtrl.ECharactor)charactor;
        RefreshCost();
    }

    protected void RefreshCost()
    {
        TxtCost.text = ArcadeLevelModeCtrl.GetCostOfCharactor(MonoSingleton<GamePlayCtrl>.Instance.ArcadeCharactor).ToString();
    }

    public void StartArcade()
    {
        GamePlayCtrl gamePlay = MonoSingleton<GamePlayCtrl>.Instance;
        if (ADUtil.IsUsingAD() && !MonoSingleton<PlayLimitMgr>.Instance.CanPlayByLimit())
        {
            MonoSingleton<UICanvas>.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
            return;
        }
        if (!GameGlobalData.CostStars(ArcadeLevelModeCtrl.GetCostOfCharactor(gamePlay.ArcadeCharactor)))
        {
            MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_not_enough_star"), 2.2f);
            return;
        }
        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<PlayLimitMgr>.Instance.CostPL();
        }
        gamePlay.ArcadeShouldGoTutorial = false;
        gamePlay.StartGame(GameDef.EGamePlayMode.Arcade);
    }
}
