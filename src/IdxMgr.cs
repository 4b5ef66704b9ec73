/// <summary>
/// Hands out process-wide monster and bullet indices from static counters. Each call adds one and
/// wraps to 0 on reaching 50000, so values run 1 to 49999 and then 0. ResetAll zeroes both
/// counters.
/// </summary>
public class IdxMgr
{
	private static int _monsterIdx;

	private static int _bulletIdx;

	private static int MonsterIdx
	{
		get
		{
			return _monsterIdx;
		}
		set
		{
			_monsterIdx = value;
		}
	}

	public static int GetNextMonsterIdx()
	{
		_monsterIdx++;
		if (_monsterIdx >= 50000)
		{
			_monsterIdx = 0;
		}
		return MonsterIdx;
	}

	private static int BulletIdx
	{
		get
		{
			return _bulletIdx;
		}
		set
		{
			_bulletIdx = value;
		}
	}

	public static int GetNextBulletIdx()
	{
		_bulletIdx++;
		if (_bulletIdx >= 50000)
		{
			_bulletIdx = 0;
		}
		return BulletIdx;
	}

	public static void ResetAll()
	{
		_monsterIdx = 0;
		_bulletIdx = 0;
	}
}
