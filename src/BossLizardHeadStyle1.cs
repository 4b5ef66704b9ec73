/*
 * StartAct has an empty body, so calling it does nothing.
 */
using UnityEngine;

public class BossLizardHeadStyle1 : MonoBehaviour
{
	public void StartAct()
	{
	}
}
