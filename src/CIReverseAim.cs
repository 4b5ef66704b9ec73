/*
 * Neutral card offered only up to level 15. In endless mode it turns on reversed aiming in the
 * runtime extras and sets the extra score rate to 20, matching the +20% it shows.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIReverseAim : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_reverse_aim";
    }

    public override String GetDescribe()
    {
        return "ci_reverse_aim";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/ReverseAim";
    }

    public override String GetExplanation()
    {
        return "+" + 20 + "%";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // The rate is overwritten, not added to, so it replaces a rate set earlier by a card
            // such as glass heart.
            GamePlayCtrl.Instance.EndlessLevelMode.EXScoreRate = 20;
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim = true;
        }
    }

    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber > 15)
        {
            return false;
        }

        return true;
    }
}
