/*
 * Positive card that, in endless mode, moves the level number back by one. It also records in the
 * runtime extras that a level-back card has been used, and ShouldPutIn reads that record to keep
 * further copies out of the offer.
 */
using System;

public class CILevelBack : CardItem
{
    private bool _usable = true;
    
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_level_back";
    }

    public override String GetDescribe()
    {
        return "ci_level_back";
    }
    
    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LevelBack";
    }

    public override String GetExplanation()
    {
        return "";
    }

    public override bool IsUsable()
    {
        return _usable;
    }
    
    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.HasLevelBack)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber--;
            // Marks this instance as spent, so IsUsable returns false from now on. Outside endless
            // mode nothing runs here and the card stays usable.
            _usable = false;
            
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.HasLevelBack = true;

        }
    }
}
