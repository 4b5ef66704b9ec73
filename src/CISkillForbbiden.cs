/*
 * Negative card offered only up to level 12. In endless mode it sets NextSkillForbbiden in the
 * runtime extras.
 */
using System;

public class CISkillForbbiden : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }
    
    public override String GetName()
    {
        return "ci_skill_forbbiden";
    }

    public override String GetDescribe()
    {
        return "ci_skill_forbbiden";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/SkillForbbiden";
    }
    

    public override bool ShouldPutIn()
    {
        // From level 13 onward the card is left out. The level is read from the endless mode even
        // when another mode is active.
        if (GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber > 12)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextSkillForbbiden = true;
        }
    }
}
