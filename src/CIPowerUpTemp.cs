/*
 * Positive card that turns on the PowerUp flag in the endless mode's runtime extras. It has no
 * endless-mode check, so it writes the flag whatever the game mode.
 */
using System;

public class CIPowerUpTemp : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_power_up_temp";
    }

    public override String GetDescribe()
    {
        return "ci_power_up_temp";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/PowerUp";
    }

    public override void RunEffect()
    {
        GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.PowerUp = true;
    }
}
