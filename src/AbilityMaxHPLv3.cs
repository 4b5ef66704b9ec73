/*
 * Using this level discards both the Lv1 and Lv2 abilities from the player's ability package, then
 * calls MaxHPPlus one more time.
 */
using UnityEngine;

public class AbilityMaxHPLv3 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MaxHPLv1.DiscardAbility();
        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MaxHPLv2.DiscardAbility();
        MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
    }
}
