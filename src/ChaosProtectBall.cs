/*
 * Runs a protective orb that slides from StartLocalY down to RunLocalY, then sets its wrapper
 * rotating and idles. A bullet hit that reaches the base trigger handling makes it spike for
 * SpikeDuration, with its enemy bullet object enabled, before it returns to Idle.
 */
using DG.Tweening;
using UnityEngine;

public class ChaosProtectBall : EnemyBodyPart
{
    public ChaosProtectBall.EActState ActState;
    public Rotater WrapRT;
    public EnemyBullet EB;
    public float StartLocalY = 6f;
    public float RunLocalY = 2.23f;
    public float EnterDuration = 3f;
    public float SpikeDuration = 1f;

    public enum EActState
    {
        Idle,
        Spike,
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        Bullet bullet = collision.GetComponent<Bullet>();
        // Bullets with these object names pass through without the base hit handling, so they do
        // not make the orb spike.
        if (bullet != null && (bullet.name == "BulletProtect" || bullet.name == "BulletDefenseBall" || bullet.name == "TrapBullet" || bullet.name == "SpikedTrapBullet" || bullet.name == "MineBombBullet"))
            return;
        base.OnTriggerEnter2D(collision);
    }

    protected override void OnHitOtherThings(Bullet bullet)
    {
        Debug.Log("OnHitOtherThings!!");
        this.ActSpike();
    }

    public void ActEnter()
    {
        this.SAnim.PlayAnimByName("Idle");
        this.gameObject.SetActive(true);
        this.transform.localPosition = new Vector3(0.0f, this.StartLocalY, 0.0f);
        // The rotation starts only after the entry tween ends.
        this.transform.DOLocalMoveY(this.RunLocalY, this.EnterDuration).OnComplete(() =>
        {
            this.WrapRT.State = Rotater.EState.Running;
            this.ActIdle();
        });
    }

    /// <summary>
    /// Only moves the orb back up; rotation and state stay as they are.
    /// </summary>
    public void ActGoBack() => this.transform.DOLocalMoveY(this.StartLocalY, 1.5f);

    public void ActSpike()
    {
        Debug.Log("Spkike!!");
        this.ActState = ChaosProtectBall.EActState.Spike;
        this.SAnim.PlayAnimByName("Spike");
        this.EB.gameObject.SetActive(true);
        // Drops the pending ActIdle, so each new hit restarts the SpikeDuration countdown and
        // repeated hits keep the spike up.
        this.CancelInvoke();
        this.Invoke("ActIdle", this.SpikeDuration);
    }

    public void ActIdle()
    {
        this.ActState = ChaosProtectBall.EActState.Idle;
        this.SAnim.PlayAnimByName("Idle");
        this.EB.gameObject.SetActive(false);
    }
}
