/*
 * Spins the enemy once at spawn: after the base Start, the Rotater runs in a random direction for
 * a random time between RTDurationMin and RTDurationMax, then StopRotate idles it and zeroes its
 * speed.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy014EX : Enemy
{
	public Rotater RT;
	public float RTDurationMin = 0.3f;
	public float RTDurationMax = 0.5f;

	protected override void Start()
	{
		base.Start();

		if (RandomUtil.RandomBool())
		{
			RT.Speed = -1 * RT.Speed;
		}
		RT.State = Rotater.EState.Running;
		Invoke("StopRotate", Random.Range(RTDurationMin, RTDurationMax));
	}

	public void StopRotate()
	{
		RT.State = Rotater.EState.Idle;
		RT.Speed = 0;
	}
}
