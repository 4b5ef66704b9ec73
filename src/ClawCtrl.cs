/*
 * Runs the boss's claw phase for a set duration. StartClaw brings the first claw out. Each time a
 * claw finishes hiding, OnClawHidden queues it to come out again after a random delay, and in
 * First style the second hide also releases the second claw after 5 s. Update returns the phase to
 * Idle when the duration ends, and both the hide callback and the delayed coroutine stop acting
 * then.
 */
using System.Collections;
using UnityEngine;

public class ClawCtrl : MonoBehaviour
{
    public BossChaos TheBoss;
    public ChaosClaw[] Claws;
    public ClawCtrl.EActState ActState;
    public ClawCtrl.EStyle Style;
    protected float _endDuration;
    protected float _startAt = -1f;
    protected int _clawOnHitCnt;

    public enum EActState
    {
        Idle,
        Running,
    }

    public enum EStyle
    {
        First,
        WithTentacle,
    }

    public void Awake()
    {
        if (this.TheBoss == null)
            this.TheBoss = this.GetComponent<BossChaos>();
        for (int index = 0; index < this.Claws.Length; ++index)
            this.Claws[index].OnHidden = new ChaosClaw.OnHiddenDelegate(this.OnClawHidden);
    }

    public void StartClaw(ClawCtrl.EStyle style, float duration)
    {
        this.Style = style;
        this._endDuration = duration;
        this._startAt = Time.time;
        this.ActState = ClawCtrl.EActState.Running;
        this._clawOnHitCnt = 0;
        // A first claw still out from an earlier phase is left as it is.
        if (this.Claws[0].ActState != ChaosClaw.EActState.Hidden)
            return;
        this.Claws[0].ActComeOut(this.TheBoss.FindNotUsingSlot());
    }

    public void StopAll()
    {
        // Idle is set before the knock-backs, so the hides that follow queue nothing.
        this.ActState = ClawCtrl.EActState.Idle;
        for (int index = 0; index < this.Claws.Length; ++index)
            this.Claws[index].ActKnockBack();
    }

    public void OnClawHidden(ChaosClaw cc)
    {
        if (this.ActState != ClawCtrl.EActState.Running)
            return;
        // Counts every hide while the phase runs, whatever caused it.
        ++this._clawOnHitCnt;
        // In WithTentacle style the second claw is not queued again here.
        if (this.Style == ClawCtrl.EStyle.WithTentacle && cc == this.Claws[1])
            return;
        this.StartCoroutine(this.ComeOutAfterHidden(cc, Random.Range(cc.HiddenDurationMin, cc.HiddenDurationMax)));
        if (this.Style == ClawCtrl.EStyle.First)
        {
            // Only the second hide also queues claw 1, 5 s later; later hides add no further
            // releases.
            if (this._clawOnHitCnt != 2)
                return;
            this.StartCoroutine(this.ComeOutAfterHidden(this.Claws[1], 5f));
        }
    }

    private IEnumerator ComeOutAfterHidden(ChaosClaw cc, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // The phase may have ended during the wait, and then the claw stays hidden.
        if (this.ActState == ClawCtrl.EActState.Running)
        {
            cc.ActComeOut(this.TheBoss.FindNotUsingSlot());
        }
    }

    protected void Update()
    {
        if (this.ActState != ClawCtrl.EActState.Running || this._startAt + this._endDuration > Time.time)
            return;
        this.ActState = ClawCtrl.EActState.Idle;
    }
}
