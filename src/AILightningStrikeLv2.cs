/*
 * Second level of the lightning strike ability item: constant name and description keys, and
 * GetAbility returns LightningStrikeLv2 from the player's AbilityPacakge.
 */
using UnityEngine;

public class AILightningStrikeLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_lightning_strike_lv2";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_lightning_strike_lv2";
    }

    public override string GetIconPath()
    {
        // Same icon path as levels one and three, so only the name, description and ability tell
        // the levels apart.
        return "Sprites/UI/Icons/Abilities/LightningStrike";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv2;
    }
}
