/// <summary>
/// Negative card that, in Endless mode, adds 300 to ScoreGotInRuntime, raises LevelNumber by one,
/// marks this instance unusable and sets RuntimeExtra.HasLevelNext. ShouldPutIn refuses once
/// HasLevelNext is set and otherwise allows the card only up to level 30, so level 30 passes and 31
/// does not. The flag stops the card from being put in again after it has run. Outside Endless mode
/// RunEffect changes nothing and the card stays usable.
/// </summary>
public class CILevelNext : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }

    public override string GetName()
    {
        return "ci_level_next";
    }
    public override string GetDescribe()
    {
        return "ci_level_next";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LevelNext";
    }

    public override string GetExplanation()
    {
        return "";
    }

    bool _usable = true;
    public override bool IsUsable()
    {
        return _usable;
    }

    public override bool ShouldPutIn()
    {
        if(GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.HasLevelNext)
            return false;

        return GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber <= 30;
    }

    public override void RunEffect()
    {
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime += 300;

            GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber++;

            _usable = false;

            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.HasLevelNext = true;
        }
    }
}
