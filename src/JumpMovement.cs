/*
 * Moves an enemy in repeated hops. StartMove tweens the body a jump distance downward in local
 * space. When that tween completes, StandForAWhile switches to standing and, unless a stand
 * animation is used, schedules StartMove again after StandDuration. A pending sideways direction
 * also rotates the parent EnemyWrapBase during that hop. StopMove pauses both tweens and cancels
 * the scheduled restart, and each state change calls OnStateChange.
 */
using UnityEngine;
using DG.Tweening;

public class JumpMovement : MonoBehaviour,IBodyMovement,IDifferentiation
{

    /// <summary>
    /// True moves the Rigidbody2D to a world-space target; false tweens the transform's local y
    /// instead.
    /// </summary>
    public bool UseRGDMove = true;

    public float JumpDistance = 0.5f;
    public float JumpDistanceMin = 0.3f;
    public float JumpDistanceMax = 1f;
    public float JumpDuration = 0.5f;
    public float StandDuration = 0.5f;

    public float LandscapeAngle = 30;

    public bool UseRandomDistance;
    public bool UseStandAnimation;

    /// <summary>
    /// True only initially and after StopMove. StartMove and StandForAWhile clear it, so the pause
    /// between hops does not count as stopped.
    /// </summary>
    public bool HasStopped = true;
 
    public EState State;
    public enum EState{
        Jump,
        Stand
    }

    public UnityEngine.Events.UnityAction OnStateChange;

    public enum ELandscapeJumpDirection
    {
        None,
        Left,
        Right
    }


    public Rigidbody2D RGDBody;
    public EnemyWrapBase TheWrap;

    /// <summary>
    /// Read by the next StartMove and then reset to None, so each setting turns the enemy for one
    /// hop only.
    /// </summary>
    public ELandscapeJumpDirection NextLandscapeDirection;

    #region 变量

    protected float _speedMulti = 1f;

    #endregion

    public Tweener CurrTargetJumpTweener;
    public Tweener CurrLandscapeJumpTweener;

    /// <summary>
    /// Fills missing references from this object and its parents. RGDBody is needed only when
    /// UseRGDMove is true, and TheWrap only for sideways hops.
    /// </summary>
    void Awake()
    {
        if (RGDBody == null)
        {
            RGDBody = GetComponent<Rigidbody2D>();
        }
        if (TheWrap == null)
        {
            TheWrap = GetComponentInParent<EnemyWrapBase>();
        }
    }

    #region IBodyMovement的实现

    public void SetMoveSpeedMulti(float multi)
    {
        _speedMulti = multi;
    }

    public float GetMoveSpeedMulti()
    {
        return _speedMulti;
    }

    public void StartMove()
    {

        HasStopped = false;
        State = EState.Jump;

        // Killing the old tweens keeps a restart from stacking with a jump still running.
        if (CurrTargetJumpTweener != null)
        {
            CurrTargetJumpTweener.Kill();
        }
        if (CurrLandscapeJumpTweener != null)
        {
            CurrLandscapeJumpTweener.Kill();
        }
        // With UseRandomDistance and the default bounds, each hop picks a length between 0.3 and
        // 1.
        float tDistance = JumpDistance;
        if(UseRandomDistance)
        {
            tDistance = Random.Range(JumpDistanceMin, JumpDistanceMax);
        }

        if (UseRGDMove)
        {
            // TransformPoint places the target tDistance below the object along its own axes, so a
            // rotated enemy hops along its rotated down direction. For example, unrotated and
            // unscaled at (0, 5, 0) with distance 0.5, the target is (0, 4.5, 0).
            Vector3 tTarget = base.transform.TransformPoint(new Vector3(0, -tDistance, 0));
            CurrTargetJumpTweener = RGDBody.DOMove(tTarget, JumpDuration).OnComplete(StandForAWhile);
        }
        else
        {
            // Same distance, taken straight down the local y axis in the parent's space, with no
            // rotation applied.
            CurrTargetJumpTweener = transform.DOLocalMoveY(transform.localPosition.y - tDistance, JumpDuration).OnComplete(StandForAWhile);
        }

        //处理横向跳跃
        if (TheWrap != null)
        {
            if (NextLandscapeDirection == ELandscapeJumpDirection.Left)
            {
                // Left adds LandscapeAngle to the wrap's z Euler angle, for example 10 becomes 40
                // with the default 30. The turn lasts as long as the hop, and RotateMode.Fast
                // takes the shortest way round.
                CurrLandscapeJumpTweener = TheWrap.transform.DOLocalRotate(TheWrap.transform.localRotation.eulerAngles + new Vector3(0, 0, LandscapeAngle), JumpDuration, RotateMode.Fast);
            }
            else if (NextLandscapeDirection == ELandscapeJumpDirection.Right)
            {
                // Right subtracts the angle instead, for example 10 becomes -20.
                CurrLandscapeJumpTweener = TheWrap.transform.DOLocalRotate(TheWrap.transform.localRotation.eulerAngles - new Vector3(0, 0, LandscapeAngle), JumpDuration, RotateMode.Fast);
            }
            NextLandscapeDirection = ELandscapeJumpDirection.None;
        }    

        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }

    public void StandForAWhile()
    {
        HasStopped = false;
        State = EState.Stand;

        //处理动画
        if (!UseStandAnimation)
        {
            // The next hop starts StandDuration seconds after landing. With UseStandAnimation set,
            // nothing here restarts the hop, so StartMove has to be called from elsewhere.
            Invoke("StartMove", StandDuration);
        }

        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }

    public void StopMove()
    {
        HasStopped = true;
        State = EState.Stand;

        if (CurrTargetJumpTweener != null)
        {
            // The tweens are paused, not killed; the next StartMove kills them before it builds
            // new ones.
            CurrTargetJumpTweener.Pause();
        }
        if (CurrLandscapeJumpTweener != null)
        {
            CurrLandscapeJumpTweener.Pause();
        }

        // Cancels every pending Invoke on this component, including a scheduled StartMove, so a
        // stopped enemy does not hop again by itself.
        CancelInvoke();

        if (OnStateChange != null)
        {
            OnStateChange();
        }
    }

    #endregion

    #region IDifferentiation 的实现

    public void SetDiffParam(float param)
    {
        
    }

    public float GetDiffParam()
    {
        // Returns a fixed 1 regardless of any value passed to SetDiffParam.
        return 1f;
    }

    public void MakeDifference()
    {
        
    }
    #endregion
}
