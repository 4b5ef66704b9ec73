/*
 * Gives a vector's angle in degrees clockwise from +Y, because Atan2 takes x first: (1,0) gives
 * 90.
 */
using UnityEngine;

/// <summary>
/// 雜項功能函式
/// </summary>
public class MiscUtils
{
    public static float FindDegree(float x, float y)
    {
        return (float)((Mathf.Atan2(x, y) / System.Math.PI) * 180d);
    }
}
