// Stand-in for the on-screen joystick package's Joystick: the touch stick, read as Horizontal and
// Vertical in -1..1. Nothing pushes it, so it reads 0.
using UnityEngine;

public partial class Joystick : MonoBehaviour
{
    public bool IsCtrlAble = true;

    public float Horizontal => 0f;

    public float Vertical => 0f;
}
