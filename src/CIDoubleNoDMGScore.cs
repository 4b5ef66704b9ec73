/*
 * Positive card that, in endless mode only, sets the next no-damage score multiplier to 2. It has
 * no random roll and shows no explanation text.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIDoubleNoDMGScore : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_double_no_damage_score";
    }

    public override String GetDescribe()
    {
        return "ci_double_no_damage_score";
    }

    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/DoubleNoDMGScore";
    }

    public override String GetExplanation()
    {
        return "";
    }


    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // This is an assignment, not an addition, so taking the card twice still leaves the
            // multiplier at 2.
            GamePlayCtrl.Instance.EndlessLevelMode.NextNoDMGMulti = 2;
        }
    }
}
