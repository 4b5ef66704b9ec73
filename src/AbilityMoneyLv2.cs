/*
 * Inherits Lv1's Addition field and getter, and on use discards the Lv1 ability from the player's
 * package.
 */
using UnityEngine;

public class AbilityMoneyLv2 : AbilityMoneyLv1 {

    public override void UseAbility()
    {
        base.UseAbility();

        //抛弃 低级道具
        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MoneyLv1.DiscardAbility();
    }
}
