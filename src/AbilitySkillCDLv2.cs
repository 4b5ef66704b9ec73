using UnityEngine;

/// <summary>
/// Not derived from Lv1, so GetCDReducePercent here is its own method rather than overriding
/// it.
/// </summary>
public class AbilitySkillCDLv2 : Ability
{
    public float Percent = 0.15f;

    public override void UseAbility()
    {
        base.UseAbility();
        // Lv1 is discarded so the two reductions are not applied together.
        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.SkillCDLv1.DiscardAbility();
    }

    public virtual float GetCDReducePercent()
    {
        return Percent;
    }

}
