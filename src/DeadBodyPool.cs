/*
 * Limits this object to Keep children, destroying the lowest-index ones every frame once the count
 * goes over.
 */
using System;
using UnityEngine;

public class DeadBodyPool : MonoBehaviour
{
	private void Update()
	{
		if (base.transform.childCount > this.Keep)
		{
			int excess = base.transform.childCount - this.Keep;
			for (int i = 0; i < excess; i++)
			{
				// Destroy takes effect at the end of the frame, so indexes 0 to excess - 1 stay
				// valid throughout the loop.
				UnityEngine.Object.Destroy(base.transform.GetChild(i).gameObject);
			}
		}
	}

	public int Keep = 100;
}
