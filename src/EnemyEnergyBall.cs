/*
 * Enemy that fades its main and sub sprites in over 1.5 s and blocks player skills from spawn,
 * leaving CheckAndCancelSkillForbidden to decide at death whether to lift the block. Each update
 * it raises its movement speed by DeltaVelocity until it reaches MaxVelocity.
 */
using DG.Tweening;
using UnityEngine;

public class EnemyEnergyBall : Enemy
{
    public Movement OrgMovement;

    public float MaxVelocity = 0.6f;
    public float DeltaVelocity = 0.005f;

    public SpriteRenderer SubSR;

    public Simple2DAnimator SubS2A;

    protected override void Start()
    {
        base.Start();

        SR.color = new Color(1f, 1f, 1f, 0f);
        SR.DOFade(1f, 1.5f);

        SubSR.color = new Color(1f, 1f, 1f, 0f);
        SubSR.DOFade(1f, 1.5f);

        MonoSingleton<GamePlayCtrl>.Instance.Player.StartSkillForbidden();
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);

        SubS2A.StopAnim();

        MonoSingleton<GamePlayCtrl>.Instance.Player.CheckAndCancelSkillForbidden();
    }

    protected override void OtherInUpdate()
    {
        if (OrgMovement.VelocityValue < MaxVelocity)
        {
            // From 0.598 with a step of 0.005, the sum 0.603 is clamped to 0.6.
            OrgMovement.VelocityValue += DeltaVelocity;

            if(OrgMovement.VelocityValue > MaxVelocity)
            {
                OrgMovement.VelocityValue = MaxVelocity;
            }
        }
    }
}
