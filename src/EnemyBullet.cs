/*
 * Limits the collider of an enemy shot to a short window each time the object is enabled: after
 * CldrValidDelay the collider turns on, and unless UseAlwaysRun is set, it turns off and the
 * object deactivates CldrValidDuration later.
 */
using UnityEngine;

//此脚本挂载在Enemy射出的子弹上，表示销毁时间
public class EnemyBullet : MonoBehaviour
{
	public Enemy Owner;
	public Collider2D Cldr;
	public bool UseAlwaysRun = false;
	public float CldrValidDelay = 0;
	public float CldrValidDuration = 0.02f;

	/// <summary>
	/// Example: a delay of 0.1 and a duration of 0.02 keep the collider live from 0.1 to 0.12
	/// seconds after enabling.
	/// </summary>
	public void OnEnable()
	{
		if (CldrValidDelay > 0)
		{
			Cldr.enabled = false;
			Invoke("RunBullet", CldrValidDelay);
		}
		else
		{
			RunBullet();
		}
	}

	public void RunBullet()
	{
		Cldr.enabled = true;
		if (!UseAlwaysRun)
		{
			Invoke("Inactive", CldrValidDuration);
		}
	}

	public void Inactive()
	{
		Cldr.enabled = false;
		this.gameObject.SetActive(false);
	}
}
