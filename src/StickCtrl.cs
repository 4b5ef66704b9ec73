/*
 * Spawns copies of a ChaosStick template for a set time. The first gap is MaxSpawnInterval, and
 * each spawn shortens the next gap by IntervalReduceStep down to MinSpawnInterval. Each copy
 * clones the template's whole wrapper and gets its own draw order, a random speed and a random
 * angle.
 */
using UnityEngine;

public class StickCtrl : MonoBehaviour
{
    public ChaosStick StickTpl;
    public Transform SpawnParent;
    public float MaxSpawnInterval = 10f;
    public float MinSpawnInterval = 1f;
    public float IntervalReduceStep = 1f;
    public float SpawnDuration = 120f;
    public StickCtrl.EActState ActState;
    public float MaxSpeedMulti = 2f;
    protected float _nextSpawnInterval = 1f;
    protected float _nextSpawnAt;
    protected float _spawnStartAt;
    protected int _sortingOrder;

    public enum EActState
    {
        Idle,
        Spawning,
    }

    public void StartSpawn(float duration)
    {
        this.ActState = StickCtrl.EActState.Spawning;
        this._nextSpawnInterval = this.MaxSpawnInterval;
        // Zero makes the first Update while spawning spawn at once.
        this._nextSpawnAt = 0.0f;
        this._spawnStartAt = Time.time;
        this.SpawnDuration = duration;
    }

    public void DoSpawn()
    {
        // Steps by 2 so each stick takes one order for its body and the next for its eye, which
        // keeps newer sticks drawn above older ones.
        this._sortingOrder += 2;
        // The stick is taken as child 0 of the cloned wrapper.
        ChaosStick stick = Object.Instantiate<GameObject>(this.StickTpl.ParentWrap.gameObject, this.SpawnParent).transform.GetChild(0).GetComponent<ChaosStick>();
        stick.gameObject.SetActive(true);
        stick.SR.sortingOrder = this._sortingOrder;
        stick.Eye.sortingOrder = this._sortingOrder + 1;
        stick.BodyMov.SetMoveSpeedMulti(Random.Range(1f, this.MaxSpeedMulti));
        stick.ParentWrap.localEulerAngles = new Vector3(0.0f, 0.0f, (float)Random.Range(0, 360));
    }

    public void Update()
    {
        if (this._spawnStartAt + this.SpawnDuration <= Time.time)
            this.ActState = StickCtrl.EActState.Idle;
        if (this.ActState != StickCtrl.EActState.Spawning || this._nextSpawnAt > Time.time)
            return;
        // With defaults 10, 1 and 1, the gaps after each spawn are 10, 9, 8 and so on down to 1 s,
        // and stay at 1 after that.
        this._nextSpawnAt = Time.time + this._nextSpawnInterval;
        this._nextSpawnInterval -= this.IntervalReduceStep;
        if (this._nextSpawnInterval < this.MinSpawnInterval)
            this._nextSpawnInterval = this.MinSpawnInterval;
        this.DoSpawn();
    }
}
