using UnityEngine;

/// <summary>
/// Punk boss. Its laser cannon protect and its shield take hits through their body parts; each is
/// switched off once the damage it has taken since it was last broken reaches its HP.
/// </summary>
public class BossPunk : EnemyBoss
{
	public GameObject LaserCannonProtect;
	public int LaserCannonProtectHP = 600;
	protected int _laserCannonProtectDamage;

	public GameObject Shield;
	public int ShieldHP = 600;
	protected int _shieldDamage;

	public void OnLaserCannonProtectDamaged(int damage)
	{
		_laserCannonProtectDamage += damage;
		if (_laserCannonProtectDamage >= LaserCannonProtectHP)
		{
			_laserCannonProtectDamage = 0;
			LaserCannonProtect.SetActive(false);
		}
	}

	public void ShieldOnHit(int damage)
	{
		_shieldDamage += damage;
		if (_shieldDamage >= ShieldHP)
		{
			_shieldDamage = 0;
			Shield.SetActive(false);
		}
	}
}
