/*
 * Fires one of two guns at the light sector's aim point. A roll from RandomIdx(100, false) below
 * 30 picks AlugenGunX, and any other roll picks AlugenGun. After 0.1 s both guns are stopped and
 * hidden, and the cooldown starts.
 */
using UnityEngine;

public class SkillAlugen : Skill {

  public Gun AlugenGun;
  public Gun AlugenGunX;

  /// <summary>
  /// Only AlugenGun is hidden here; AlugenGunX keeps whatever active state it starts with.
  /// </summary>
  public void Awake() {
    AlugenGun.gameObject.SetActive(false);
  }

  public override void RunSkillEffect() {
    int perb = RandomUtil.RandomIdx(100, false);
    if (perb < 30) {
      AlugenGunX.gameObject.SetActive(true);
      AlugenGunX.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
      AlugenGunX.Fire();
    } else {
      AlugenGun.gameObject.SetActive(true);
      AlugenGun.ShootTarget = MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint;
      AlugenGun.Fire();
    }
    MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillAlugen", false);
    // The delayed finish is what moves the skill out of Running into cooldown.
    Invoke("OnSkillEffectFinish", 0.1f);
  }

  public override void OnSkillEffectFinish() {
    AlugenGun.StopFire();
    AlugenGun.gameObject.SetActive(false);
    AlugenGunX.StopFire();
    AlugenGunX.gameObject.SetActive(false);
    base.OnSkillEffectFinish();
  }
}
