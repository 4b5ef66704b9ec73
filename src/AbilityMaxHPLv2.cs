/*
 * Using this level discards the Lv1 ability from the player's ability package, then calls
 * MaxHPPlus once more.
 */
using UnityEngine;

public class AbilityMaxHPLv2 : Ability {
    
    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MaxHPLv1.DiscardAbility();
        MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
    }
}
