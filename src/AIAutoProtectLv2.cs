/// <summary>
/// Inventory item for the player's second auto-protect ability, sharing its icon, upgrade key and
/// upgrade text with the Lv1 item. It shows AutoProtectLv2.Percent as a truncated percentage.
/// </summary>
public class AIAutoProtectLv2 : AbilityItem
{
	public override string GetName()
	{
		return "ai_auto_protect_lv2";
	}

	public override string GetDescribe()
	{
		return "itemdesc_ai_auto_protect_lv2";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Abilities/AutoProtect";
	}

	public override Ability GetAbility()
	{
		return MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv2;
	}

	public override string GetExplanation()
	{
		return "( " + (int)(MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.AutoProtectLv2.Percent * 100f) + "%  )";
	}

	public override string GetUpLevelKey()
	{
		return "UP_AutoProtect";
	}

	public override string GetUpgradeDesc()
	{
		return "up_ai_auto_protect";
	}

	/// <summary>
	/// This is left empty because AutoProtectLv2.Percent is raised by
	/// AIAutoProtectLv1.RunUpgradedEffect instead.
	/// </summary>
	public override void RunUpgradedEffect()
	{
	}

	public override int GetUpgradeStartPrice()
	{
		return 100;
	}

	public override int GetUpgradeEndPrice()
	{
		return 600;
	}
}
