using UnityEngine;

/// <summary>
/// Plays the round's particle effects at a position, among them the hit effects on enemies.
/// </summary>
public class FXCtrl : MonoBehaviour
{
    public void PlayEnemyOnHitFx(Enemy enemy, Bullet bullet, Collider2D collision)
    {
        PlayOnHitFx(enemy.SkinType, bullet, bullet.transform.position);
    }

    public void PlayEnemyBodyPartOnHitFx(EnemyBodyPart bodyPart, Bullet bullet, Collider2D collision)
    {
        PlayOnHitFx(bodyPart.BodyPartSkinType, bullet, bodyPart.UseBulletPosShowFX ? bullet.transform.position : bodyPart.transform.position);
    }

    public void PlayEnemyShellOnHitFx(ShellBody shell, Bullet bullet)
    {
        PlayOnHitFx(Enemy.ESkinType.Shell, bullet, bullet.transform.position);
    }

    public void PlayParticleByFullName(string fullName, Vector3 position)
    {
        SimpleParticleItem particle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(fullName, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
        if (particle != null)
        {
            particle.transform.position = position;
            particle.PlayParticle();
        }
    }

    /// <summary>
    /// Plays at the position. The bullet's own hit effect replaces the one chosen by skin, which is
    /// e.g. "ParticleOnHitPools.BodyMetalOnHit" for metal.
    /// </summary>
    protected void PlayOnHitFx(Enemy.ESkinType skin, Bullet bullet, Vector3 position)
    {
        string fxName = bullet.OnHitParticalEffect;
        if (string.IsNullOrEmpty(fxName))
        {
            fxName = "ParticleOnHitPools.Body" + skin + "OnHit";
        }
        PlayParticleByFullName(fxName, position);
    }
}
