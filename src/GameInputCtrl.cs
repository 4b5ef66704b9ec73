/*
 * Holds the shared input mode and mouse-tracking fields; Update is empty, so this component reads
 * no input itself.
 */
using UnityEngine;
using Rewired;

public class GameInputCtrl : MonoBehaviour
{
	public static EInputMode InputMode;

    //for mouse
	protected Vector3 _lastMousePos;
	protected bool hasInitMousePos;

    public string AxisName="";

	protected void Update()
	{
	}


    public enum EInputMode
    {
        Gamepad,	//maybe keyboad is also
        KeyboardMouse,
    }
}
