/*
 * A bot that holds a copied gun and takes hits. Each contact with an Enemy, EnemyBodyPart,
 * ShellBody or EnemyBullet costs one HP and plays a metal-hit particle and sound. When HP reaches
 * zero, the player's ShadowGun skill is finished. StartAutoAim sets up its aim area, which then
 * keeps retargeting CopyGun.
 */
using UnityEngine;

public class ShadowBot : MonoBehaviour {

  public Gun CopyGun;
  public Transform CopyGunOrgTarget;
  public int HP = 2;

  public ShadowBotAutoAimArea AutoAimArea;

  protected void OnDamage() {
    // The finish call happens only when HP is exactly 0. Later hits drive HP negative and do not
    // finish the skill again.
    HP--;

    SimpleParticleItem particle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName("ParticleOnHitPools.BodyMetalOnHit", MonoSingleton<GamePlayCtrl>.Instance.transform);
    if (particle != null) {
      particle.transform.position = this.transform.position;
      particle.PlayParticle();
    }
    MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitOnMetal", true);

    if (HP == 0) {
      MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.ShadowGun.OnSkillEffectFinish();
    }
  }

  protected void OnTriggerEnter2D(Collider2D collision) {

    if (collision.gameObject.GetComponent<Enemy>() != null) {
      OnDamage();
    } else if (collision.gameObject.GetComponent<EnemyBodyPart>() != null) {
      OnDamage();
    } else if (collision.gameObject.GetComponent<ShellBody>() != null) {
      OnDamage();
    } else if (collision.gameObject.GetComponent<EnemyBullet>() != null) {
      OnDamage();
    }
  }

  public void StartAutoAim() {
    AutoAimArea.Owner = this;
    AutoAimArea.gameObject.SetActive(true);
    // The area is rotated by the direction angle plus 90, which points its local up axis from the
    // area toward CopyGunOrgTarget. For example, with the target directly below, dir is (0,1),
    // angleZ is 90, the rotation is 180 and local up points down.
    var dir = AutoAimArea.transform.position - CopyGunOrgTarget.position;
    dir.Normalize();
    float angleZ =  Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
    AutoAimArea.transform.rotation = Quaternion.Euler(0, 0f, angleZ + 90.0f);
  }
}
