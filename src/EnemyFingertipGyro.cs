/*
 * Spinning enemy whose rotater, when IsFasterWhenBeHit is set, speeds up in steps as HP is lost,
 * and goes idle on death.
 */
using UnityEngine;

public class EnemyFingertipGyro : Enemy
{
    public Rotater RT;
    public bool IsFasterWhenBeHit;

    public float RotateInitValue = 1f;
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
                // Counts the whole AddUnitPerHPPercentLose steps of lost HP, e.g. HPMax 100 and 73
                // HP left give floor(0.27 / 0.1) = 2, so the speed is 1 + 2 × 0.5 = 2.
                int hitCountMulti = (int)System.Math.Floor((float)(HPMax - _hpCurrent) / HPMax / AddUnitPerHPPercentLose);

                RT.Speed = RotateInitValue + hitCountMulti * IncreaseRSpeedUnit;
            }
        }
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        RT.State = Rotater.EState.Idle;
    }
}
