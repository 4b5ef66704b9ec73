/*
 * Makes a cow enemy ignore every bullet push except BulletProtect, and tilt its wrap aside when a
 * bullet enters its detect area.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyCow : Enemy {

    public float NoDodgeLocalY = 3.5f;
    public float DodgeAngle = 60f;
    public float DodgeDuration = 0.2f;
    public Tweener DodgeTW;
    public float StartShootY = 2.5f;

    protected override void OnBulletForceHitDo(Bullet bullet) {
        // Other bullets skip the base force reaction entirely.
        if (bullet.name == "BulletProtect") {
            base.OnBulletForceHitDo(bullet);
        }
    }

    public void OnBulletInDetectArea() {
        // The check is strict, so at exactly NoDodgeLocalY there is no dodge.
        if (!HasDead() && transform.localPosition.y > NoDodgeLocalY) {
            float rand = 1f;
            if (RandomUtil.RandomBool()) {
                rand = -1f;
            }
            if (_wrap == null) {
                return;
            }
            // Lower cows turn further: at y 5 the angle is 60+(6-5)*6=66, and above y 6 it shrinks
            // below DodgeAngle.
            float angle = DodgeAngle + (6 - transform.localPosition.y) * 6;
            // The sign picks the side at random; the turn is added to the current rotation.
            DodgeTW = _wrap.transform.DOLocalRotate(new Vector3(0, 0, _wrap.transform.localEulerAngles.z + angle * rand), DodgeDuration);
        }
    }
}
