/*
 * Using this ability raises the player's maximum HP once through MaxHPPlus.
 */
using UnityEngine;

public class AbilityMaxHPLv1 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
    }
}
