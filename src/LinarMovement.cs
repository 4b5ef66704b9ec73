/*
 * Drives straight-line motion and spin by turning a Movement's Runable flag on or off and starting
 * or stopping a Rotater. The speed multiplier scales both from the base values captured in Awake,
 * and MakeDifference passes through to the Rotater.
 */
using UnityEngine;

/// <summary>
/// 走直线+自转，直接进行的移动，都叫做 Linar，直线的意思
/// </summary>
public class LinarMovement : MonoBehaviour,IBodyMovement,IDifferentiation
{
    public Movement Mov;

    public Rotater LRotater;

    public float MoveMultiTimes = 1f;

    /// <summary>
    /// Captured once in Awake, so multipliers do not compound. With a base velocity of 2,
    /// SetMoveSpeedMulti(0.5) gives 1, and a later SetMoveSpeedMulti(2) gives 4, not 2.
    /// </summary>
    private float _initMovVelocity;
    private float _initRotaterSpeed;

    void Awake()
    {
        if (Mov == null)
        {
            Mov = GetComponent<Movement>();
        }
        if (LRotater == null)
        {
            LRotater = GetComponent<Rotater>();
        }
        // Base values are read only when the components were found, so a missing Movement or
        // Rotater is skipped here and in every later call.
        if (Mov != null)
        {
            _initMovVelocity = Mov.VelocityValue;
        }
        if (LRotater != null)
        {
            _initRotaterSpeed = LRotater.Speed;
        }
    }

    #region IBodyMovement的实现

    public void SetMoveSpeedMulti(float multi)
    {
        MoveMultiTimes = multi;
        if (Mov != null)
        {
            Mov.VelocityValue = _initMovVelocity * multi;
        }
        if(LRotater != null)
        {
            LRotater.Speed = _initRotaterSpeed * multi;
        }
    }
    public float GetMoveSpeedMulti()
    {
        // Returns the last multiplier set, 1 until SetMoveSpeedMulti is called.
        return MoveMultiTimes;
    }

    public void StartMove()
    {
        if (Mov != null)
        {
            Mov.Runable = true;
        }
        if (LRotater != null)
        {
            LRotater.StartRotate();
        }
    }

    public void StopMove()
    {
        if (Mov != null)
        {
            Mov.Runable = false;
        }
        if (LRotater != null)
        {
            LRotater.StopRotate();
        }
    }

    #endregion


    #region IDifferentiation 的实现

    public void SetDiffParam(float param)
    {

    }

    public float GetDiffParam()
    {
        return 1f;
    }

    public void MakeDifference()
    {
        if (LRotater != null)
        {
            LRotater.MakeDifference();
        }
    }
    #endregion
    
}
