/*
 * Negative card that, in endless mode, sets the next level's enemy increase rate to 0.2 in the
 * runtime extras.
 */
using System;

public class CIMoreEnemy : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }
    
    public override String GetName()
    {
        return "ci_more_enemy";
    }

    public override String GetDescribe()
    {
        return "ci_more_enemy";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/MoreEnemy";
    }

    public override String GetExplanation()
    {
        return "";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // Repeated picks keep the rate at 0.2 because this is an assignment. The rate is a
            // separate field from the reduction rate that CILessEnemy sets.
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextLevelIncreaseEnemyRate = 0.2f;
        }
    }
}
