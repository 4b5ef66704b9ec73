/*
 * Enemy that enters Flash once its lost-HP fraction has risen by HPLosePercentToFlash since the
 * last flash, which plays "Flash" and disables its collider. OnFlashRunEnd returns it to Move,
 * re-enables the collider, plays "Move" and rotates the parent EnemyWrapBase around Z by the value
 * from RandomUtil.RandomIdx(180, false). CheckAndEnableCollider only turns the collider back on.
 */
using UnityEngine;

public class EnemyFlasher : Enemy
{
    public enum EActState
    {
        Move, Flash
    };

    public EnemyFlasher.EActState ActState;

    public EnemyWrapBase TheWrap;

    public float HPLosePercentToFlash = 0.1f;

    protected float _lastInjuredPercent;

    protected override void Awake()
    {
        base.Awake();
        if (TheWrap == null)
        {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }
    }

    protected override void OnHitNotDieDo(Bullet bullet)
    {
        float healthPercentLose = GetLoseHPPercent();
        if (ActState != EActState.Flash)
        {
            // With 0.1, losses of 0.25 trigger a flash and become the new baseline, and hits taken
            // during Flash do not move the baseline.
            if (healthPercentLose - _lastInjuredPercent >= HPLosePercentToFlash)
            {
                _lastInjuredPercent = healthPercentLose;
                GoFlash();
            }
        }
    }

    public void GoFlash()
    {
        ActState = EActState.Flash;

        if(SAnimator != null)
        {
            SAnimator.PlayAnimByName("Flash");
        }

        // The collider stays off until OnFlashRunEnd or CheckAndEnableCollider turns it on.
        _collider.enabled = false;
    }

    public void CheckAndEnableCollider()
    {
        if (!_collider.enabled)
        {
            _collider.enabled = true;
        }
    }

    public void OnFlashRunEnd()
    {
        ActState = EActState.Move;

        _collider.enabled = true;

        if (SAnimator != null)
        {
            SAnimator.PlayAnimByName("Move");
        }

        // The wrap is looked up again in case Awake found none.
        if(TheWrap == null)
        {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }

        if(TheWrap != null)
        {
            TheWrap.transform.Rotate(new Vector3(0f, 0f, RandomUtil.RandomIdx(180, false)));
        }
    }

}
