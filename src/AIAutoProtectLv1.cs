/// <summary>
/// Inventory item for the player's first auto-protect ability. GetAbility and the explanation text
/// both read AutoProtectLv1 from the player's ability package. The explanation shows its Percent as
/// a whole-number percentage. Upgrading this item raises both the Lv1 and the Lv2 auto-protect
/// percentages, and its unlock price is the no-upgrade price.
/// </summary>
public class AIAutoProtectLv1 : AbilityItem
{
	public override string GetName()
	{
		return "ai_auto_protect_lv1";
	}

	public override string GetDescribe()
	{
		return "itemdesc_ai_auto_protect_lv1";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Abilities/AutoProtect";
	}

	public override Ability GetAbility()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv1;
	}

	public override string GetExplanation()
	{
		// The int cast truncates rather than rounds, so a Percent of 0.157 becomes 15.7 and then
		// 15, which displays as "( 15%  )".
		return "( " + (int)(MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv1.Percent * 100f) + "%  )";
	}

	public override string GetUpLevelKey()
	{
		return "UP_AutoProtect";
	}

	public override string GetUpgradeDesc()
	{
		return "up_ai_auto_protect";
	}

	public override void RunUpgradedEffect()
	{
		// The bonus scales with level minus one, so level 1 adds nothing, and at level 3 Lv1 gains
		// 0.02 and Lv2 gains 0.04. Both use +=, so every call adds on top of whatever Percent
		// already holds.
		MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv1.Percent += (GetUpLevel() - 1) * 0.01f;
		MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv2.Percent += (GetUpLevel() - 1) * 0.02f;
	}

	public override int GetUpgradeStartPrice()
	{
		return 100;
	}

	public override int GetUpgradeEndPrice()
	{
		return 600;
	}

	public override int GetUnlockPrice()
	{
		return GetNoUpgradeUnlockPrice();
	}
}
