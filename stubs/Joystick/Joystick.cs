// Stand-in for the on-screen joystick package's Joystick: the touch stick, read as Horizontal and
// Vertical in -1..1. Nothing is pushed unless the host or a test calls SetInput; a stick that is not
// IsCtrlAble reads 0.
using UnityEngine;

public partial class Joystick : MonoBehaviour
{
    public bool IsCtrlAble = true;

    Vector2 input;

    public float Horizontal => IsCtrlAble ? input.x : 0f;

    public float Vertical => IsCtrlAble ? input.y : 0f;

    public void SetInput(Vector2 value) => input = value;
}
