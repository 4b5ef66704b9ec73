/*
 * Moves its object along Direction at a speed equal to the square root of VelocityValue. Update
 * rebuilds the step vector, applying optional per-frame deceleration and scale compensation.
 * FixedUpdate then applies it through the cached Rigidbody2D if there is one, otherwise by moving
 * the transform directly.
 */
using UnityEngine;

/// <summary>
/// 移動元件
/// </summary>
public class Movement : MonoBehaviour
{
    public bool UseRigidbodyPostion = true;
    public bool UseLocalPostion = true;
    public bool Runable = true;

    public Vector2 Direction;
    public float VelocityValue;
    public bool UseRandomStartVelocity;
    public float RandomMinVel;
    public float RandomMaxVel;
    private Rigidbody2D _rigidbody;
    private Vector2 _movement;

    public bool UseReduceVelocity;
    public float ReduceDeltaVelocity;
    public float ReduceAtLeastKeepV;

    public bool ScaleCase;

    private void Awake()
    {
        //Get the Rigidbody component you attach to the GameObject
        if (_rigidbody == null)
            _rigidbody = GetComponent<Rigidbody2D>();
    }

    // Use this for initialization
    public void Start()
    {
        if (UseRandomStartVelocity)
        {
            // Unity's float Random.Range can return either end value, so the start speed lies
            // between RandomMinVel and RandomMaxVel inclusive.
            VelocityValue = Random.Range(RandomMinVel, RandomMaxVel);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (!Runable)
            return;

        if (UseReduceVelocity && ReduceDeltaVelocity > 0)
        {
            // Subtracts a fixed amount per rendered frame, not per second, so the rate of slowdown
            // depends on frame rate. The speed never drops below ReduceAtLeastKeepV.
            VelocityValue -= ReduceDeltaVelocity;
            if (VelocityValue <= ReduceAtLeastKeepV)
                VelocityValue = ReduceAtLeastKeepV;
        }
            
        if (VelocityValue <= 0)
            VelocityValue = 0;

        float vvToUse = VelocityValue;
        if (ScaleCase)
        {
            // Divides by the x scale: a scale of 2 with VelocityValue 8 gives 4 before the square
            // root is taken.
            vvToUse = 1 / transform.localScale.x * VelocityValue;
        }

        // VelocityValue 9 gives a speed of 3 per second, scaled later by fixedDeltaTime per step.
        // A zero Direction normalizes to zero, so nothing moves.
        _movement = Direction.normalized * Mathf.Sqrt(vvToUse);

        // With reduction on and no Rigidbody2D, script movement runs from Update, still stepping by
        // fixedDeltaTime each call.
        if (UseReduceVelocity && _rigidbody == null)
        {
            MoveByScript();
        }
    }

    private void FixedUpdate()
    {
        if (!Runable)
            return;

        if (_rigidbody != null)
            MoveByRigidbody();
        else if (!UseReduceVelocity)
            MoveByScript();
    }

    private void MoveByRigidbody()
    {
        if (UseRigidbodyPostion)
        {
            Vector2 moveHow = _movement * Time.fixedDeltaTime;

            if (UseLocalPostion)
            {
                // TransformPoint turns the offset into a world position relative to the object, so
                // the step follows its rotation and scale: at scale 2, a 1-unit offset moves 2.
                Vector3 goalWorld = transform.TransformPoint(moveHow);
                _rigidbody.MovePosition(goalWorld);
            }
            else
            {
                _rigidbody.MovePosition(_rigidbody.position + moveHow);
            }

        }
        else
            _rigidbody.velocity = _movement;
    }

    private void MoveByScript()
    {
        // A paused game moves nothing on this path, even when it is called from Update.
        if (Time.timeScale == 0.0f)
            return;

        if (UseLocalPostion)
        {
            Vector2 moveHow = _movement * Time.fixedDeltaTime;
            transform.localPosition += new Vector3(moveHow.x, moveHow.y);
        }
        else
            transform.Translate(_movement * Time.fixedDeltaTime);
    }
}
