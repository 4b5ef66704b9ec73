/*
 * Using it switches the player's rifle to the bullet named "SilverBullet" and sets its Att to 275.
 * It also adds one to the silver-bullet use count in the runtime statistics cache.
 */
using UnityEngine;

public class AbilitySilverBulletLv1 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        //设置为 银子弹
        MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Rifle.BulletName = "SilverBullet";
        MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Rifle.Att = 275;


        //运行时状态积累
        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.AbilitySilverBulletUseCnt, 1);
    }
}
