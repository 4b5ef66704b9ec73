using UnityEngine;

/// <summary>
/// The object a spawner places: it sits at the centre and turns to the spawn angle, while its
/// enemy child walks along its local Y. Destroying the wrap removes the enemy with it. EXOne is
/// the stronger variant a spawner may put in its place, with a chance of EXPercent in 100.
/// </summary>
public class EnemyWrapBase : MonoBehaviour
{
	public Enemy TheEnemy;

	public EnemyWrapBase EXOne;
	public int EXPercent = 0;

	protected virtual void Awake()
	{
		// The enemy child may still be inactive here; spawners switch it on afterwards.
		if (TheEnemy == null)
		{
			TheEnemy = GetComponentInChildren<Enemy>(true);
		}
	}
}
