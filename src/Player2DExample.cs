/*
 * Each frame, turns the object toward the joystick direction and moves it that way; joystick
 * magnitude scales the speed, and no input leaves it still.
 */
using UnityEngine;

public class Player2DExample : MonoBehaviour {
	public float moveSpeed = 8f;
	public Joystick joystick;
	void Update ()
	{
		Vector3 dir = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
		if (dir != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(Vector3.forward, dir);
			transform.Translate(dir * moveSpeed * Time.deltaTime, Space.World);
		}
	}
}
