using System;

/// <summary>
/// Negative card that turns on the faster-time flag for the next endless level;
/// EndlessRuntimeExtra.ResetInLevelEnd clears it when that level ends.
/// </summary>
public class CITimeFaster : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }
    
    public override String GetName()
    {
        return "ci_time_faster";
    }

    public override String GetDescribe()
    {
        return "ci_time_faster";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/TimeFaster";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.TimeFaster = true;
        }
    }
}
