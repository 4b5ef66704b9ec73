/// <summary>
/// Inventory item that uses the player's BackLightDamageLv1 ability. Upgrading it raises the attack
/// of the back-light skill's bullet, and its unlock price is the no-upgrade price.
/// </summary>
public class AIBackLightDamageLv1 : AbilityItem
{
	public override string GetName()
	{
		return "ai_back_light_damage_lv1";
	}

	public override string GetDescribe()
	{
		return "itemdesc_id_back_light_damage_lv1";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Abilities/BackLightDamage";
	}

	public override Ability GetAbility()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.BackLightDamageLv1;
	}

	public override string GetUpLevelKey()
	{
		return "UP_BackLightDamage";
	}

	public override string GetUpgradeDesc()
	{
		return "up_ai_back_light_damage";
	}

	public override void RunUpgradedEffect()
	{
		// Each level above 1 adds 4 attack, so level 4 adds 12. The addition stacks on every call.
		MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.BackLight.BackLightBullet.Att += (GetUpLevel() - 1) * 4;
	}

	public override int GetUnlockPrice()
	{
		return GetNoUpgradeUnlockPrice();
	}
}
