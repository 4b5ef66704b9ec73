/*
 * Runs an enemy that waits WaitDuration seconds faded, without a collider and standing still. It
 * then turns solid and starts moving, and its speed multiplier grows by 0.07 every frame after
 * that.
 */
using UnityEngine;

public class EyeBoy : Enemy
{
    public float WaitDuration = 3f;

    protected override void Start()
    {
        this.SR.color = new Color(1f, 1f, 1f, 0.4f);
        this._collider.enabled = false;
        this.BodyMovement.SetMoveSpeedMulti(0.0f);
        this.Invoke("StartRun", this.WaitDuration);
    }

    public void StartRun()
    {
        this._collider.enabled = true;
        this.SR.color = new Color(1f, 1f, 1f, 1f);
        this.BodyMovement.SetMoveSpeedMulti(1f);
    }

    protected override void OtherInUpdate()
    {
        // The enabled collider also marks that running has begun. After 100 frames the multiplier
        // is 1 + 7 = 8, so how fast it grows depends on frame rate.
        if (!this._collider.enabled)
            return;
        this.BodyMovement.SetMoveSpeedMulti(this.BodyMovement.GetMoveSpeedMulti() + 0.07f);
    }
}
