/*
 * Enemy that turns back once its lost-HP fraction reaches LoseHPPercentToGoBack. It flips the Y of
 * its Movement direction, sets GoBackVelocity, starts Rt spinning at RotateBackSpeed and calls the
 * OnGoBackDo hook. While going back, Update destroys the parent object once local Y reaches 6.1,
 * and death stops the rotater.
 */
using UnityEngine;

public class EnemyGoBack : Enemy
{

    public enum EMoveState { Forward, BackWard}

    public Rotater Rt;

    public float LoseHPPercentToGoBack = 0.01f;
    public float GoBackVelocity = 0.3f;

    public EnemyGoBack.EMoveState MoveState;

    public float RotateBackSpeed = -3f;

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1, bool cancelRecordBullet = false)
    {
        base.OnHit(bullet, collision);

        if (!HasDead())
        {
            // With 0.01 and HPMax 200, losing 2 HP is enough, since 198 left gives 0.01.
            if ((float)(HPMax - _hpCurrent) / HPMax >= LoseHPPercentToGoBack)
            {
                // The state check makes the turn happen only once.
                if (MoveState == EMoveState.Forward)
                {
                    MoveState = EMoveState.BackWard;

                    Movement m = GetComponent<Movement>();
                    if(m != null)
                    {
                        // The component-wise product flips only Y, e.g. (0.5, -1) becomes (0.5,
                        // 1).
                        m.Direction *= new Vector2(1f, -1f);
                        m.VelocityValue = GoBackVelocity;
                    }

                    if (Rt != null)
                    {
                        Rt.State = Rotater.EState.Running;
                        Rt.Speed = RotateBackSpeed;
                    }

                    OnGoBackDo();

                }
            }
        }
    }

    /// <summary>
    /// Empty by default, so subclasses can override it to add behaviour when the enemy turns back.
    /// </summary>
    protected virtual void OnGoBackDo()
    {

    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);

        if(Rt != null)
        {
            Rt.State = Rotater.EState.Idle;
        }
    }

    protected override void Update()
    {
        base.Update();
        if (MoveState == EMoveState.BackWard)
        {
            // Only a backing enemy is removed here, by destroying its parent object once it passes
            // 6.1 in local Y.
            if(transform.localPosition.y >= 6.1f)
            {
                GameObject.Destroy(transform.parent.gameObject);
            }
        }
    }

}
