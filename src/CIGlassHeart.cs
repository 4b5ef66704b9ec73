/*
 * Neutral card offered only up to level 15. In endless mode it sets the extra score rate to 50 and
 * turns on the glass heart flag in the runtime extras.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIGlassHeart : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_glass_heart";
    }

    public override String GetDescribe()
    {
        return "ci_glass_heart";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/GlassHeart";
    }

    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber > 15)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // Setting the rate to 50 replaces whatever extra rate another card set earlier; the
            // two do not stack.
            GamePlayCtrl.Instance.EndlessLevelMode.EXScoreRate = 50;
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.GlassHeart = true;
        }
    }
}
