/*
 * Base for ability items. RunEffect fetches the subclass's Ability, uses it, logs the item on the
 * player and clears its newly-unlocked mark.
 */
using UnityEngine;

public class AbilityItem : UpgradeAbleItem
{
	public virtual Ability GetAbility()
	{
		return null;
	}

	public override void RunEffect()
	{
		Ability ability = GetAbility();
		if (ability == null)
		{
			Debug.LogError("can not find ability item to use");
			return;
		}
		ability.UseAbility();
		MonoSingleton<GamePlayCtrl>.Instance.Player.AddAbilityItemToLogList(this);
		CheckAndSetNotNewUnlocked();
	}
}
