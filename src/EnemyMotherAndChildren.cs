using UnityEngine;

/// <summary>
/// Enemy that releases children: SpawnChildrenAndWrap waits SpawnDelay, then places ChildCnt
/// copies of ChildWrap where this enemy stands, each in a wrap of its own under the enemy parent.
/// </summary>
public class EnemyMotherAndChildren : Enemy
{
	public EnemyWrapBase ChildWrap;
	public int ChildCnt = 1;
	public float SpawnDelay = 0;

	public void SpawnChildrenAndWrap()
	{
		if (SpawnDelay > 0)
		{
			Invoke("SpawnChildrenAndWrapAfterDelay", SpawnDelay);
		}
		else
		{
			SpawnChildrenAndWrapAfterDelay();
		}
	}

	public virtual void SpawnChildrenAndWrapAfterDelay()
	{
		// The child wrap is turned to this enemy's bearing from the centre and the child set at its
		// distance, e.g. a mother at (3, 3) gives a wrap turned -45 degrees and a child at y 4.24.
		Vector3 pos = transform.position;
		float rotZ = 1f;
		if (pos.x > 0f)
		{
			rotZ = -1f;
		}

		for (int i = 0; i < ChildCnt; i++)
		{
			GameObject go = Instantiate(ChildWrap.gameObject, MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
			go.name = ChildWrap.gameObject.name;
			go.SetActive(true);
			go.transform.Rotate(0f, 0f, rotZ * Vector2.Angle(new Vector2(0f, 1f), pos));

			EnemyWrapBase wrap = go.GetComponent<EnemyWrapBase>();
			if (wrap != null && wrap.TheEnemy != null)
			{
				wrap.TheEnemy.gameObject.SetActive(true);
				// Children of one spawn differ a little, so they do not walk as one.
				wrap.TheEnemy.MakeDifference();
				wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
				if (wrap.TheEnemy.SR != null)
				{
					wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
				}
				wrap.TheEnemy.transform.localPosition = new Vector3(0f, pos.magnitude, wrap.TheEnemy.transform.localPosition.z);
			}
		}
	}
}
