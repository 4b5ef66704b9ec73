/*
 * An IBodyMovement whose start, stop and speed calls do nothing; the multiplier is always reported
 * as 1.
 */
using UnityEngine;

public class NoMovement : MonoBehaviour,IBodyMovement
{
    #region IBodyMovement的实现

    public void SetMoveSpeedMulti(float multi)
    {
    }

    public float GetMoveSpeedMulti()
    {
        return 1f;
    }

    public void StartMove()
    {
    }

    public void StopMove()
    {
    }

    #endregion
}
