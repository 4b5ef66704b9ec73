/*
 * Enemy that reacts to light: entering a LightDetectArea trigger moves it from InTheDark to
 * ShockByLight and shows ShockedDisp. Update then calls GoHide once LightShockTime has passed,
 * which sets Escape, plays "Fast" on the child animators and spins WrapRotater away from the light
 * sector's shoot point. Leaving the light schedules ResumeInTheDark, which returns to InTheDark
 * only if no trigger-stay event has marked it lit again, and then stops the spin after a random
 * delay. A force bullet hit blocks GoHide until ResumeMovement, and death hides the shock display
 * and stops the rotater and child animations.
 */
using UnityEngine;

public class EnemyDarkHidden : Enemy
{

    /// <summary>
    /// Escape is left only through ResumeInTheDark, and a new light entry during ShockByLight or
    /// Escape does not restart the shock timer, because CheckAndRunInLightState acts only from
    /// InTheDark.
    /// </summary>
    public enum EMoveState { InTheDark, ShockByLight, Escape};

    public EnemyDarkHidden.EMoveState MoveState;

    public float LightShockTime = 0.5f;
    public GameObject ShockedDisp;
    public float StopRotateDelayMin = 0.2f;
    public float StopRotateDelayMax = 0.8f;

    public float RotateSpeed = 10f;
    public Rotater WrapRotater;

    /// <summary>
    /// Absolute Time.time at which ShockByLight ends, e.g. entering the light at 10.0 with
    /// LightShockTime 0.5 gives 10.5.
    /// </summary>
    float _startHidingTime;

    /// <summary>
    /// Set to true on every trigger-stay frame against a light area and cleared on exit, so
    /// ResumeInTheDark can tell whether the enemy is still lit.
    /// </summary>
    bool _stillInLight;
    bool _isInForce;

    protected override void OnTriggerEnter2DDoOther(Collider2D collision)
    {
        if(!HasDead())
        {
            if (collision.GetComponent<LightDetectArea>() != null)
            {
                CheckAndRunInLightState();
            }
        }
    }
    protected override void OnTriggerStay2DDoOther(Collider2D collision)
    {
        if (!HasDead())
        {
            if (collision.GetComponent<LightDetectArea>() != null)
            {
                _stillInLight = true;
            }
        }
    }
    protected void OnTriggerExit2D(Collider2D collision)
    {
        if (!HasDead())
        {
            if (collision.GetComponent<LightDetectArea>() != null)
            {
                _stillInLight = false;

                // The short delay gives any light area still overlapping a chance to set
                // _stillInLight back to true before the state is reset.
                Invoke("ResumeInTheDark", 0.05f);
            }
        }
    }

    public void ResumeInTheDark()
    {
        if (_stillInLight)
        {
            return;
        }

        MoveState = EMoveState.InTheDark;
        ShockedDisp.SetActive(false);

        // With the defaults, the spin continues for a random 0.2 to 0.8 s after leaving the light.
        float stopRotateDelay = UnityEngine.Random.Range(StopRotateDelayMin, StopRotateDelayMax);

        Invoke("StopRotateHiding", stopRotateDelay);
    }

    public void StopRotateHiding()
    {
        WrapRotater.State = Rotater.EState.Idle;
        WrapRotater.Speed = 0f;

        Simple2DAnimator[] enemyS2As = base.GetComponentsInChildren<Simple2DAnimator>();
        for (int i = 0; i < enemyS2As.Length; i++)
        {
            // SAnimator is the enemy's own animator, so only the other child animators switch to
            // "Normal".
            if (enemyS2As[i] == SAnimator)
            {
                continue;
            }
            enemyS2As[i].PlayAnimByName("Normal");
        }
    }

    public void CheckAndRunInLightState()
    {
        if (MoveState == EMoveState.InTheDark)
        {
            MoveState = EMoveState.ShockByLight;
            _startHidingTime = Time.time + LightShockTime;
            ShockedDisp.SetActive(true);
        }
    }

    public void GoHide()
    {
        if (!HasDead())
        {
            // While the flag is set, MoveState stays ShockByLight, so Update retries GoHide every
            // frame until ResumeMovement clears the flag.
            if (_isInForce)
            {
                return;
            }

            ShockedDisp.SetActive(false);

            MoveState = EMoveState.Escape;

            Simple2DAnimator[] enemyS2As = base.GetComponentsInChildren<Simple2DAnimator>();
            for (int i = 0; i < enemyS2As.Length; i++)
            {
                if (enemyS2As[i] == SAnimator)
                {
                    continue;
                }
                enemyS2As[i].PlayAnimByName("Fast");
            }

            // If the shoot point lies to the left of this enemy, the speed is negated, e.g.
            // RotateSpeed 10 becomes -10.
            int rsign = 1;

            if(MonoSingleton<GamePlayCtrl>.Instance.LightSector.ShootAtPoint.transform.position.x - transform.position.x < 0)
            {
                rsign = -1;
            }
            WrapRotater.State = Rotater.EState.Running;
            WrapRotater.Speed = RotateSpeed * rsign;
        }
    }

    protected override void Update()
    {
        base.Update();
        if (MoveState == EMoveState.ShockByLight)
        {
            if (Time.time >= _startHidingTime)
            {
                GoHide();
            }
        }
    }
    protected override void OnBulletForceHitDo(Bullet bullet)
    {
        base.OnBulletForceHitDo(bullet);
        _isInForce = true;
    }

    public override void ResumeMovement()
    {
        base.ResumeMovement();
        _isInForce = false;
    }

    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);

        ShockedDisp.SetActive(false);

        WrapRotater.State = Rotater.EState.Idle;
        WrapRotater.Speed = 0f;

        Simple2DAnimator[] enemyS2As = base.GetComponentsInChildren<Simple2DAnimator>();
        for (int i = 0; i < enemyS2As.Length; i++)
        {
            if (enemyS2As[i] == SAnimator)
            {
                continue;
            }
            enemyS2As[i].StopAnim();
        }
    }
}
