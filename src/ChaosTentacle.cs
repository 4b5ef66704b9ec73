/*
 * Runs one boss tentacle, which swings in a slot until bullet damage knocks it back. ActComeOut
 * claims a slot, turns ParentWrap to its angle and scales the animation frame rate and the body
 * speed by SpeedMultiple. ChangeCollider copies a per-frame polygon so the collider follows the
 * drawn swing. Knock-back lifts the tentacle to StartLocalY, and ActHidden then frees the slot and
 * notifies OnHidden.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ChaosTentacle : EnemyBodyPart
{
    public ChaosTentacle.OnHiddenDelegate OnHidden;
    public Transform ParentWrap;
    public Transform ColliderParent;
    public PolygonCollider2D SelfCollider;
    public LinarMovement BodyMov;
    protected int _sumOnHitHP;
    public BossChaos.Style1Slot Slot;
    public ChaosTentacle.EActState ActState;
    public float HiddenDurationMin = 1f;
    public float HiddenDurationMax = 3f;
    public float SpeedMultiple = 1f;
    public float StartLocalY = 6f;
    public float KnockBackDuration = 0.3f;
    public int KnockBackHP = 1000;

    public enum EActState
    {
        Hidden,
        ComeOut,
        KnockBack,
    }

    public void ActHidden()
    {
        this.ActState = ChaosTentacle.EActState.Hidden;
        // Slot is dereferenced first, so ActComeOut must have assigned one beforehand.
        this.Slot.IsUsing = false;
        this.Slot = null;
        this.CleanBulletIdxList();
        this.gameObject.SetActive(false);
        if (this.OnHidden == null)
            return;
        this.OnHidden(this);
    }

    public void ActComeOut(BossChaos.Style1Slot slot)
    {
        this.ActState = ChaosTentacle.EActState.ComeOut;
        this.transform.localPosition = new Vector3(0.0f, this.StartLocalY, 0.0f);
        this.gameObject.SetActive(true);
        this.Slot = slot;
        this.Slot.IsUsing = true;
        this.ParentWrap.localEulerAngles = new Vector3(0.0f, 0.0f, slot.Angle);
        // Raises the draw order by a random amount on each appearance; it is not reset here.
        this.SR.sortingOrder += RandomUtil.RandomIdx(3, false) + 1;
        this._sumOnHitHP = 0;
        this.SAnim.PlayAnimByName("Swing");
        // The first animation definition runs at 15 fps times SpeedMultiple, so 1.5 gives 22.5
        // fps, and the body movement gets the same multiplier.
        this.SAnim.AnimDefList[0].FrameRate = 15f * this.SpeedMultiple;
        this.BodyMov.SetMoveSpeedMulti(this.SpeedMultiple);
    }

    public void ActKnockBack()
    {
        this.ActState = ChaosTentacle.EActState.KnockBack;
        this.transform.DOLocalMoveX(0.0f, 0.2f);
        // X returns to 0 while Y rises to StartLocalY, then the tentacle hides.
        this.transform.DOLocalMoveY(this.StartLocalY, this.KnockBackDuration).OnComplete(() => this.ActHidden());
    }

    public void ChangeCollider(int frameIdx)
    {
        // Finds the child named frame_ plus the index under ColliderParent (frame 3 gives frame_3)
        // and copies its points into the live collider.
        PolygonCollider2D frameCollider = this.ColliderParent.Find(string.Format("frame_{0}", frameIdx)).GetComponent<PolygonCollider2D>();
        this.SelfCollider.points = frameCollider.points;
    }

    protected override void OnHitOtherThings(Bullet bullet)
    {
        if (this.ActState != ChaosTentacle.EActState.ComeOut)
            return;
        this._sumOnHitHP += bullet.GetAtt();
        // Attack is added before this test. Knock-back follows from a bullet named BulletProtect,
        // or once the total reaches KnockBackHP; for example 600 then 500 makes 1100, which is at
        // least 1000.
        if (bullet == null || bullet.name != "BulletProtect" && this._sumOnHitHP < this.KnockBackHP)
            return;
        this.ActKnockBack();
    }

    public delegate void OnHiddenDelegate(ChaosTentacle ct);
}
