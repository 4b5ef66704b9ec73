/*
 * Turns an enemy's wrapper by a random angle, in a random or fixed direction, while its body
 * movement is held still, then resumes normal movement. StartTempMove finds the wrapper, picks the
 * angle and direction, and starts DoTempMove repeating every 0.02 seconds. Each tick checks for
 * death, rotates, and checks for the end.
 */
using UnityEngine;

public class TempMoveCtrl : MonoBehaviour {
    public EnemyWrapBase Wrap;

    public float SpeedRotate = 1;
    public float RotateDistanceMax = 90;
    public float RotateDistanceMin = 10;
    public bool RandomRotateDirection = true;
    public float FinalRotateVal;
    public float FinalLocalYVal;

    protected float _deltaRotate;
    protected float _deltaRunSum;

    public enum EState {
        Idle,
        Moving
    }
    public EState State;
    
    public void Awake() {
    }

    public void StartTempMove() {
        if (Wrap == null) {
            Wrap = GetComponent<EnemyWrapBase>();
        }
        if (Wrap == null) {
            Wrap = GetComponentInParent<EnemyWrapBase>();
        }
        if (Wrap == null) {
            Debug.LogError("can not find wrap to temp move");
            return;
        }

        _deltaRotate = SpeedRotate;
        // RandomRotateDirection lets a RandomUtil draw flip the sign; otherwise the turn uses
        // SpeedRotate as given.
        if (RandomRotateDirection && RandomUtil.RandomIdx(1, true) == 0) {
            _deltaRotate = -SpeedRotate;
        }

        FinalRotateVal = UnityEngine.Random.Range(RotateDistanceMin, RotateDistanceMax);
        _deltaRunSum = 0;
        State = EState.Moving;

        if (Wrap.TheEnemy.BodyMovement != null) {
            Wrap.TheEnemy.BodyMovement.StopMove();
        }

        InvokeRepeating("DoTempMove", 0, 0.02f);
    }
    public void DoTempMove() {
        if (Wrap != null) {
            if (Wrap.TheEnemy != null) {
                if (Wrap.TheEnemy.HasDead()) {
                    State = EState.Idle;
                    this.CancelInvoke();
                }
            }
        }
        if (State != EState.Moving) {
            return;
        }

        bool isAtRotateDes = false;
        bool isAtRunDes = false;

        // The running sum is compared by its absolute size. With SpeedRotate 1 and FinalRotateVal
        // 30.5, rotation happens on 31 ticks, reaching 31 degrees. The run ends on the next tick,
        // about 0.62 seconds after start.
        if (_deltaRotate >= 0) {
            if (_deltaRunSum >= FinalRotateVal) {
                isAtRotateDes = true;
            }
        } else {
            if (-_deltaRunSum >= FinalRotateVal) {
                isAtRotateDes = true;
            }
        }

        if (!isAtRotateDes) {
            Wrap.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Wrap.transform.localRotation.eulerAngles.z + _deltaRotate));
        }
        _deltaRunSum += _deltaRotate;
        
        // Always true, so the run ends as soon as the rotation target is reached.
        isAtRunDes = true;

        if (Wrap.TheEnemy.BodyMovement != null) {
            Wrap.TheEnemy.BodyMovement.StopMove();
        }

        if (isAtRotateDes && isAtRunDes) {
            State = EState.Idle;
            // CancelInvoke with no arguments cancels every pending Invoke on this component.
            this.CancelInvoke();

            Wrap.TheEnemy.ResumeMovement();
        }
    }
}
