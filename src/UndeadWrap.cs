/*
 * Holds its UndeadThing, searching itself and its children when none is assigned.
 */
using UnityEngine;


public class UndeadWrap : MonoBehaviour
{
	private void Awake()
	{
		if (this.Undead == null)
		{
			this.Undead = base.transform.GetComponentInChildren<UndeadThing>();
		}
	}

	public UndeadThing Undead;
}
