/*
 * Neutral card that, in endless mode, sets the next level's enemy reduction rate to 0.3 in the
 * runtime extras.
 */
using System;

public class CILessEnemy : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_less_enemy";
    }

    public override String GetDescribe()
    {
        return "ci_less_enemy";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LessEnemy";
    }

    public override String GetExplanation()
    {
        return "";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // This is an assignment, so a second copy leaves the rate at 0.3 instead of adding to
            // it.
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextLevelReduceEnemyRate = 0.3f;
        }
    }
}
