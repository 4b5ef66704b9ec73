using UnityEngine;

/// <summary>
/// The round's plainest templates, each its own prefab so it never runs in the scene: one enemy
/// wrap, one boss wrap and one wave (steps of spawners) as the wave lists clone them.
/// </summary>
public static class EnemyTemplates
{
	public const string EnemyName = "Enemy001_wrap";
	/// <summary>Where enemies start, above the player, and their VelocityValue (speed is its root).</summary>
	public const float Distance = 6f, Velocity = 0.36f;

	/// <summary>A wrap (prefab) whose enemy child walks down its local Y toward the centre.</summary>
	public static TWrap Wrap<TWrap, TEnemy>(string name, int hp, int money, float velocity) where TWrap : EnemyWrapBase where TEnemy : Enemy
	{
		GameObject root = EngineHost.CreatePrefab(name);
		TWrap wrap = root.AddComponent<TWrap>();
		GameObject go = Child(root.transform, "Enemy", new Vector3(0f, Distance, 0f));
		go.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Enemies/" + name);
		go.AddComponent<CircleCollider2D>().radius = 0.4f;
		go.AddComponent<Rigidbody2D>();
		Movement move = go.AddComponent<Movement>();
		move.Direction = new Vector2(0f, -1f);
		move.VelocityValue = velocity;
		go.AddComponent<LinarMovement>();
		TEnemy enemy = go.AddComponent<TEnemy>();
		enemy.HPMax = hp;
		enemy.Money = money;
		enemy.CanSoulExlosion = false;
		wrap.TheEnemy = enemy;
		return wrap;
	}

	/// <summary>
	/// A wave under parent (inactive, so it only runs when cloned): one step per spawner, all from
	/// the top (within 4 degrees). Each count spawns that many copies of wrap at once (EnemySpawnerStyle03),
	/// 6 s after the one before.
	/// </summary>
	public static WaveCtrl Wave<TWave>(Transform parent, string name, EnemyWrapBase wrap, params int[] counts) where TWave : WaveCtrl
	{
		GameObject go = Child(parent, name, Vector3.zero);
		go.SetActive(false);
		Transform steps = Child(go.transform, "StepConfs", Vector3.zero).transform;
		for (int i = 0; i < counts.Length; i++)
		{
			WaveStep step = Child(steps, "Step" + i, Vector3.zero).AddComponent<WaveStep>();
			step.Delay = i * 6f;
			step.Spawner = Child(step.transform, "Spawner", Vector3.zero);
			EnemySpawnerStyle03 sp = step.Spawner.AddComponent<EnemySpawnerStyle03>();
			sp.PointConfs = new[] { new EnemySpawnerStyle03.EnemySpawnerPointConf { ToSpawn = wrap, ToSpawnCnt = counts[i], OffsetMode = EnemySpawnerStyle03.EnemySpawnerPointConf.EOffsetMode.Random, SpawnCircleOffsetMin = -4, SpawnCircleOffsetMax = 4 } };
		}
		return go.AddComponent<TWave>();
	}

	/// <summary>The wave ArcadeLevelCtrl fills with its computed picks, all from the top.</summary>
	public static WaveCtrl ComputerWave()
	{
		GameObject root = EngineHost.CreatePrefab("ComputerWaveCtrl");
		Transform steps = Child(root.transform, "StepConfs", Vector3.zero).transform;
		WaveStep step = Child(steps, "Step0", Vector3.zero).AddComponent<WaveStep>();
		step.Spawner = Child(step.transform, "Spawner", Vector3.zero);
		step.Spawner.AddComponent<EnemySpawnerComputerStyle01>().SpawnCircleRange = 1;
		return root.AddComponent<WaveCtrl>();
	}

	public static GameObject Child(Transform parent, string name, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		return go;
	}
}
