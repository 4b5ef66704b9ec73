/*
 * Flasher variant that also speeds up and steps upward after each flash. A flash triggers each
 * time the lost-HP fraction has grown by HPLosePercentToFlash since the last one, and it disables
 * the collider. OnFlashRunEnd restores the collider and the "Move" animation, rotates the wrap,
 * multiplies TheMov's velocity by 1.7 and moves the enemy 0.2 up in local Y.
 */
using UnityEngine;

public class EnemyFlasherEX : Enemy
{
    public enum EActState
    {
        Move, Flash
    };

    public EnemyWrapBase TheWrap;

    public float HPLosePercentToFlash = 0.1f;

    protected float _lastInjuredPercent;

    public Movement TheMov;

    public EnemyFlasherEX.EActState ActState;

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
            // With 0.1, losses reaching 0.12 trigger a flash, and the next one needs at least
            // 0.22.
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

        if (SAnimator != null)
        {
            SAnimator.PlayAnimByName("Flash");
        }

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
        if (TheWrap == null)
        {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }

        if (TheWrap != null)
        {
            TheWrap.transform.Rotate(new Vector3(0f, 0f, RandomUtil.RandomIdx(180, false)));
        }

        // The multiplier compounds across flashes, so a velocity of 1.0 becomes 1.7 after one
        // flash and 2.89 after two.
        TheMov.VelocityValue = 1.7f * TheMov.VelocityValue;
        transform.localPosition += new Vector3(0f, 0.2f, 0f);
    }
}
