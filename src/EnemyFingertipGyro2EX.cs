/*
 * Two-rotater version of the step-up spin, where both rotaters change speed by whole
 * AddUnitPerHPPercentLose steps of lost HP and both go idle on death.
 */
using UnityEngine;

public class EnemyFingertipGyro2EX : Enemy
{
    public Rotater RT;
    public Rotater RT2;
    public bool IsFasterWhenBeHit;

    public float RotateInitValue = 1.3f;
    public float RotateInitValue2 = 2f;
    public float IncreaseRSpeedUnit = 0.5f;
    public float AddUnitPerHPPercentLose = .1f;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1, bool cancelRecordBullet = false)
    {
        base.OnHit(bullet, collision);

        if (IsFasterWhenBeHit)
        {
            if (!HasDead())
            {
                // Lost-HP fraction divided by the step size and floored, e.g. 27 of 100 HP lost
                // gives 2.
                int hitCountMulti = (int)System.Math.Floor((float)(HPMax - _hpCurrent) / HPMax / AddUnitPerHPPercentLose);

                RT.Speed = RotateInitValue + hitCountMulti * IncreaseRSpeedUnit;
                // The second rotater moves the other way at twice the step, e.g. 2 steps give 1.3
                // + 1 = 2.3 for RT and 2 - 2 = 0 for RT2.
                RT2.Speed = RotateInitValue2 + hitCountMulti * IncreaseRSpeedUnit * -2f;
            }
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        RT.State = Rotater.EState.Idle;
        RT2.State = Rotater.EState.Idle;
    }
}
