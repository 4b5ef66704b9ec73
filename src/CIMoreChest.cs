/*
 * Neutral card that, in endless mode, switches on the MoreChest flag in NotCalculateThingCtrl.
 */
using System;

public class CIMoreChest : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_more_chest";
    }

    public override String GetDescribe()
    {
        return "ci_more_chest";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/MoreChest";
    }

    public override String GetExplanation()
    {
        return "";
    }
    
    public override bool ShouldPutIn()
    {
        // The card is left out only in endless mode and only once the flag is already on. In any
        // other mode, ShouldPutIn returns true.
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && GamePlayCtrl.Instance.EndlessLevelMode.NotCalculateThingCtrl.MoreChest)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // After this runs, ShouldPutIn returns false for this card for as long as the flag
            // stays on.
            GamePlayCtrl.Instance.EndlessLevelMode.NotCalculateThingCtrl.MoreChest = true;
        }
    }
}
