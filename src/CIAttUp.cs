/*
 * Positive card that raises the player's gun attack by five percent through the gun package and
 * shows this as +5%. Unlike most cards here, it applies in any game mode.
 */
using System;

public class CIAttUp : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }

    public override String GetName()
    {
        return "ci_att_up";
    }

    public override String GetDescribe()
    {
        return "ci_att_up";
    }

    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/att_up";
    }

    public override String GetExplanation()
    {
        return "+5%";
    }

    public override void RunEffect()
    {
        GamePlayCtrl.Instance.Player.GunPackage.AddAttUpPercent(0.05f);
        
    }
}
