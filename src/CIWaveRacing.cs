/*
 * Neutral card that, in endless mode only, sets NextWaveRacing in the runtime extras.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIWaveRacing : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;
    }
    
    public override String GetName()
    {
        return "ci_wave_racing";
    }

    public override String GetDescribe()
    {
        return "ci_wave_racing";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/Racing";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // This only raises the flag. In other modes the card does nothing, and taking the card
            // again leaves the flag true.
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.NextWaveRacing = true;
        }
        
    }
}
