/*
 * Holds a force value and a resume time in seconds that other components read; some bullets
 * overwrite ResumeSec at run time.
 */
using UnityEngine;

public class BulletForce : MonoBehaviour
{
	public float Force = 100f;

	public float ResumeSec = 0.6f;
}
