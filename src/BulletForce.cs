using UnityEngine;

// Token: 0x0200001B RID: 27
public class BulletForce : MonoBehaviour
{
	// Token: 0x040000F8 RID: 248
	public float Force = 100f;

	// Token: 0x040000F9 RID: 249
	public float ResumeSec = 0.6f;
}
