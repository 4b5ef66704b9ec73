using UnityEngine;

// Token: 0x0200000C RID: 12
public class EditorInputKeyCtrl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
