/*
 * Spreads TotalAmount pooled enemies evenly over SpwarnDuration seconds. StartSpawn splits the
 * duration into 100 steps per second and computes a fractional amount per step. CheckAndSpawn,
 * called every 0.01 s, adds that fraction to an accumulator and spawns whole enemies once it
 * reaches one. Each enemy turns about z by SpawnCircleOffset plus a random angle, and that offset
 * may be randomized in Awake or tied to another Style02 spawner in OnEnable. Completion goes
 * through StopSpawn(true), which bumps FinishCnt and raises OnFinish.
 */
using UnityEngine;

public class EnemySpawnerStyle02 : GamePlayObjPool, IEnemySpawner
{
    public enum EState
    {
        Idle,
        Spawning
    }

    public EState State;
    public int EnemyID;

    public int CircleOffsetMax = 360;
    public int SpawnCircleOffset = 0;
    public bool UseRandomCirlceOffset = false;
    public int CircleOffsetMin = 0;

    public int SpawnCircleRange = 360;

    public float SpwarnDuration = 1; //second
    public int TotalAmount = 100;

    public int FinishCnt = 0;
    public bool UniformGeneration;
    public bool WithDifferentiation = false;

    public bool StartAtEnabled = false;

    public Transform PlayRuntimeParent;
    public EnemySpawnerStyle02 RelateOtherSpawnerStyle2;
    public int RelateCircleOffsetMin = 90;
    public int RelateCircleOffsetMax = 270;

    protected float _nextSpawnTime;
    protected int _spawnSegCount;
    protected int _hasSpawnSegCount;
    protected int _hasSpawnAmount;
    protected float _amountPerFrame;
    protected float _addUpAmountByFrame;
    protected int _idx = 0;

    public const int FRAME_PER_SEC = 100;

    protected override void Awake()
    {
        base.Awake();

        if (PlayRuntimeParent == null)
        {
            var runtimeParent = new GameObject("PlayRuntimeParent");
            runtimeParent.transform.SetParent(this.transform);
            PlayRuntimeParent = runtimeParent.transform;
        }

        if (UseRandomCirlceOffset == true)
        {
            // The integer overload excludes CircleOffsetMax.
            SpawnCircleOffset = UnityEngine.Random.Range(CircleOffsetMin, CircleOffsetMax);
        }
    }

    protected virtual void OnEnable()
    {
        if (RelateOtherSpawnerStyle2 != null)
        {
            // OnEnable runs after Awake, so this replaces any random offset set there. If the
            // related offset is 30, draws from 90 to 269 give 120 to 299.
            var newOffset = UnityEngine.Random.Range(RelateCircleOffsetMin, RelateCircleOffsetMax);
            SpawnCircleOffset = RelateOtherSpawnerStyle2.SpawnCircleOffset + newOffset;
        }

        if (StartAtEnabled == true)
        {
            // Spawning restarts on every enable, not just the first.
            StartSpawn();
        }
    }

    public void StartSpawn()
    {
        State = EState.Spawning;
        // A duration of 2.5 gives 250 steps. With TotalAmount 100, that is 0.4 enemies per step.
        _spawnSegCount = (int)(SpwarnDuration * FRAME_PER_SEC);
        _hasSpawnSegCount = 0;
        _hasSpawnAmount = 0;
        _amountPerFrame = (float)TotalAmount / _spawnSegCount;
        _addUpAmountByFrame = 0;

        Debug.Log("_amountPerFrame = " + _amountPerFrame);
        InvokeRepeating("CheckAndSpawn", 0, 0.01f);
    }

    /// <summary>
    /// A manual stop with the default false cancels spawning without counting a finish or raising
    /// OnFinish.
    /// </summary>
    public void StopSpawn(bool isFinished = false)
    {
        State = EState.Idle;
        CancelInvoke();

        if (isFinished == true)
        {
            FinishCnt++;
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }

    public void CheckAndSpawn()
    {
        if (State == EState.Spawning)
        {
            // Steps 0 through _spawnSegCount run, one more than the step count, and the call after
            // that stops as finished. At 0.4 per step, the accumulator reads 0.4, 0.8, then 1.2,
            // so the first enemy appears at step 2.
            if (_hasSpawnSegCount <= _spawnSegCount)
            {
                _addUpAmountByFrame += _amountPerFrame;

                if (_addUpAmountByFrame >= 1)
                {
                    var amount = (int)Mathf.Floor(_addUpAmountByFrame);
                    // From the second-to-last step on, a step spawns only the remainder, so rounding
                    // never leaves the total short or over.
                    if (_hasSpawnSegCount >= _spawnSegCount - 1)
                    {
                        // Once the remainder is spawned, later steps pass zero, which Spawn
                        // ignores.
                        amount = TotalAmount - _hasSpawnAmount;
                    }

                    Spawn(amount);
                    // Only the whole part is removed, so the fraction carries into the next step.
                    _addUpAmountByFrame -= (int)Mathf.Floor(_addUpAmountByFrame);
                }

                _hasSpawnSegCount++;
            }
            else
            {
                StopSpawn(true);
            }
        }
    }

    public void Spawn(int amount)
    {
        if (amount <= 0)
        {
            return;
        }

        // The requested amount is counted before the loop runs, and the last-step remainder
        // depends on this total.
        _hasSpawnAmount += amount;

        for (int i = 0; i < amount; ++i)
        {
            var nextObj = Fetch(PlayRuntimeParent);
            var rndCircle = RandomUtil.RandomIdx(SpawnCircleRange);
            if (UniformGeneration)
            {
                // UniformGeneration replaces the draw with the floored z euler angle of a
                // uniformly random rotation. SpawnCircleOffset is still added.
                rndCircle = (int)Mathf.Floor(UnityEngine.Random.rotationUniform.eulerAngles.z);
            }
            nextObj.Rotate(new Vector3(0, 0, SpawnCircleOffset + rndCircle));

            var wrap = nextObj.GetComponent<EnemyWrapBase>();
            if (wrap != null)
            {
                if (WithDifferentiation == true)
                {
                    wrap.TheEnemy.MakeDifference();
                }
                wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                // The index from IdxMgr also sets sortingOrder, so enemies sort by spawn index.
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
                _idx++;
            }
        }
    }

    public int GetSpawnCircleOffset()
    {
        return SpawnCircleOffset;
    }

    public int GetSpawnCircleRange()
    {
        return SpawnCircleRange;
    }

    public int GetTotalAmount()
    {
        return TotalAmount;
    }

    public float GetSpwarnDuration()
    {
        return SpwarnDuration;
    }

    /// <summary>
    /// This is true only after at least one completed run and while idle, so a restart reads false
    /// until that run ends.
    /// </summary>
    public bool HasFinished()
    {
        return FinishCnt > 0 && State == EState.Idle;
    }

    #region Events
    public event UnityEngine.Events.UnityAction OnFinish;

    public void RegisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {
        OnFinish += Evt;
    }

    public void UnregisterOnFinish(UnityEngine.Events.UnityAction Evt)
    {
        OnFinish -= Evt;
    }
    #endregion
}
