using System;
using UnityEngine;

// Token: 0x0200000A RID: 10
public class DeadBodyPool : MonoBehaviour
{
	// Token: 0x0600004A RID: 74 RVA: 0x00002A00 File Offset: 0x00000C00
	private void Update()
	{
		// Only the first children are destroyed, leaving the last Keep. Destroy takes effect at
		// the end of the frame, so indices do not shift within the loop.
		if (base.transform.childCount > this.Keep)
		{
			int excess = base.transform.childCount - this.Keep;
			for (int i = 0; i < excess; i++)
			{
				UnityEngine.Object.Destroy(base.transform.GetChild(i).gameObject);
			}
		}
	}

	// Token: 0x040000B9 RID: 185
	public int Keep = 100;
}
