/*
 * Runs the boss's tentacle phase for a set duration. StartTentacle brings out three tentacles in
 * First style or two in WithClaw style, each in a free slot. Each hide while the phase runs queues
 * that tentacle again after a random delay and, up to a limit, releases the next unused tentacle a
 * little later, so the number out grows over time. Update returns the phase to Idle when the
 * duration ends, and the hide callback and the delayed coroutine stop acting then.
 */
using System.Collections;
using UnityEngine;

public class TentacleCtrl : MonoBehaviour
{
    public BossChaos TheBoss;
    public ChaosTentacle[] Tentacles;
    public TentacleCtrl.EActState ActState;
    public TentacleCtrl.EStyle Style;
    public float ComeOutInterval = 7f;
    public int MaxComeOut = 10;
    protected float _endDuration;
    protected float _startAt = -1f;
    protected int _onHitCnt;
    protected float _lastStartAt;
    protected int _startIdx;

    public enum EActState
    {
        Idle,
        Running,
    }

    public enum EStyle
    {
        First,
        WithClaw,
    }

    public void Awake()
    {
        if (this.TheBoss == null)
            this.TheBoss = this.GetComponent<BossChaos>();
        for (int index = 0; index < this.Tentacles.Length; ++index)
            this.Tentacles[index].OnHidden = new ChaosTentacle.OnHiddenDelegate(this.OnTentacleHidden);
    }

    public void StartTentacle(TentacleCtrl.EStyle style, float duration)
    {
        this.Style = style;
        this._endDuration = duration;
        this._startAt = Time.time;
        this.ActState = TentacleCtrl.EActState.Running;
        this._onHitCnt = 0;
        this._startIdx = 0;
        this._lastStartAt = Time.time;
        BossChaos.Style1Slot slot = this.TheBoss.FindNotUsingSlot();
        this.Tentacles[0].ActComeOut(slot);
        if (this.Style == TentacleCtrl.EStyle.First)
        {
            slot = this.TheBoss.FindNotUsingSlot();
            this.Tentacles[1].ActComeOut(slot);
            slot = this.TheBoss.FindNotUsingSlot();
            this.Tentacles[2].ActComeOut(slot);
        }
        else
        {
            if (this.Style != TentacleCtrl.EStyle.WithClaw)
                return;
            slot = this.TheBoss.FindNotUsingSlot();
            this.Tentacles[1].ActComeOut(slot);
        }
    }

    public void StopAll()
    {
        // Idle is set before the knock-backs, so the hides that follow queue nothing.
        this.ActState = TentacleCtrl.EActState.Idle;
        for (int index = 0; index < this.Tentacles.Length; ++index)
            this.Tentacles[index].ActKnockBack();
    }

    public void OnTentacleHidden(ChaosTentacle ct)
    {
        if (this.ActState != TentacleCtrl.EActState.Running)
            return;
        // Counts hides in this phase; the index of the next new tentacle comes from it.
        ++this._onHitCnt;
        this.StartCoroutine(this.ComeOutAfterHidden(ct, Random.Range(ct.HiddenDurationMin, ct.HiddenDurationMax)));
        if (this.Style == TentacleCtrl.EStyle.First)
        {
            // Three tentacles start out, so hide n releases Tentacles[n + 2]. Hides 1 to 7 release
            // tentacles 3 to 9, and from the eighth hide on nothing is added, which needs at least
            // ten tentacles.
            if (this._onHitCnt >= 8)
                return;
            // The new tentacle waits one second longer than the range used for the one that hid, 2
            // to 4 s with defaults 1 and 3.
            this.StartCoroutine(this.ComeOutAfterHidden(this.Tentacles[this._onHitCnt + 2], Random.Range(ct.HiddenDurationMin + 1f, ct.HiddenDurationMax + 1f)));
        }
        else
        {
            // Two tentacles start out, so hide n releases Tentacles[n + 1]; hides 1 to 5 release
            // tentacles 2 to 6.
            if (this.Style != TentacleCtrl.EStyle.WithClaw || this._onHitCnt >= 6)
                return;
            this.StartCoroutine(this.ComeOutAfterHidden(this.Tentacles[this._onHitCnt + 1], Random.Range(ct.HiddenDurationMin + 1f, ct.HiddenDurationMax + 1f)));
        }
    }

    private IEnumerator ComeOutAfterHidden(ChaosTentacle ct, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // If the phase ended during the wait, the tentacle stays hidden.
        if (this.ActState == TentacleCtrl.EActState.Running)
        {
            ct.ActComeOut(this.TheBoss.FindNotUsingSlot());
        }
    }

    protected void Update()
    {
        if (this.ActState != TentacleCtrl.EActState.Running || this._startAt + this._endDuration > Time.time)
            return;
        this.ActState = TentacleCtrl.EActState.Idle;
    }
}
