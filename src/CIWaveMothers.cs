/*
 * Neutral card that, in endless mode only, sets NextWaveMothers in the runtime extras.
 */
using System;

public class CIWaveMothers : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_wave_mothers";
    }

    public override String GetDescribe()
    {
        return "ci_wave_mothers";
    }
    
    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/Mothers";
    }
    
    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // This only raises the flag. In other modes the card does nothing, and repeated picks
            // leave the flag true.
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextWaveMothers = true;
        }
    }
}
