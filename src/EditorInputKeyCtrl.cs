/*
 * Component whose Start and Update are empty, so it does nothing at run time.
 */
using UnityEngine;

public class EditorInputKeyCtrl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
