/*
 * Tests the game's abilities by driving rounds through the Round and World helpers, which press
 * named inputs, advance the game clock and wait on conditions, then checking HP, ability use,
 * offer pools and panel state. Most tests start a round with Round.Arcade or Round.Endless before
 * acting; the relation-table test only calls AbilityRelationMgr.Init. The tests confirm three
 * things: a chosen ability comes into use, a family's tiers replace one another in turn, and an
 * offer falls back to an alert once too few choices remain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 8: abilities from the item choice, their tiers in AbilityRelationMgr.</summary>
public class AbilityTests
{
	/// <summary>
	/// Firing ends the first level, and Round.Until waits with a limit of 45 for the item panel;
	/// slot 2 of the panel is then taken and confirmed.
	/// </summary>
	[Fact]
	public void AChosenAbilityComesIntoUseAndIsNotOfferedAgain()
	{
		Round.Arcade();
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelChooseItem), 45));
		UIPanelChooseItem panel = UICanvas.Instance.PanelChooseItem;
		AbilityItem item = (AbilityItem)panel.ItemHeads[2].theItem;
		Assert.False(item.GetAbility().IsUsing());

		World.Press("UIPanelChooseItem.SelectItem UIItem:2");
		World.Press("UIPanelChooseItem.ConfirmSelected");
		Assert.Equal("4 / 4", UICanvas.Instance.PanelGamePlay.HPArea.HPText.text); // the seeded draw raises Max HP
		Assert.True(item.GetAbility().IsUsing());
		Assert.True(item.GetAbility().gameObject.activeSelf);
		Assert.Equal(2, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		// Reopening the panel shows that the ability just taken is no longer offered in that slot.
		panel.OpenPanel();
		Assert.NotEqual(item.GetType(), panel.ItemHeads[2].theItem.GetType());
		Round.NoExceptions();
	}

	/// <summary>The gun-fire ability: offered from level 6 with an automatic gun in each slot, it fires its own gun for a while after a switch.</summary>
	[Fact]
	public void TheGunFireAbilityIsOfferedWithTwoAutomaticGunsAndFiresAfterASwitch()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		mode.LevelNumber = 6;
		// The list is not cleared between the two fills, so the Contains check shows that the
		// second fill added the gun-fire entry once the machine gun was in place.
		System.Collections.Generic.List<ArcadeLevelRewardConf.ItemRewardConf> pool = new System.Collections.Generic.List<ArcadeLevelRewardConf.ItemRewardConf>();
		mode.FillSpAbilityToPool(pool);
		Assert.DoesNotContain(pool, r => r.ItemClassName == "AIGunFireLv1"); // one gun
		new WIMachineGun().RunEffect();
		mode.FillSpAbilityToPool(pool);
		Assert.Contains(pool, r => r.ItemClassName == "AIGunFireLv1");

		new AIGunFireLv1().RunEffect();
		Gun gun = Round.Play.Player.AbilityPacakge.GunFireLv1.TheGun;
		World.Press("PlayerInputCtrl.Fire");
		Assert.Equal(Gun.EState.Idle, gun.State); // no switch yet
		World.Press("PlayerInputCtrl.SwitchGun");
		// Half a unit of game time passes after the switch before the next fire press.
		World.Run(0.5f);
		World.Press("PlayerInputCtrl.Fire");
		Assert.Equal(Gun.EState.Firing, gun.State);
		// Two more units of game time return the gun to Idle, so the ability's firing lasts a
		// limited time.
		World.Run(2f);
		Assert.Equal(Gun.EState.Idle, gun.State);
		Round.NoExceptions();
	}

	[Fact]
	public void EachTierReplacesTheOneBelowUntilTheLastIsNoLongerOffered()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		GuardPlayer player = Round.Play.Player;
		// Offer sorts the names, so the checks do not depend on the order GetAbilityCategoryItems
		// returns them in.
		string Offer() => string.Join(" ", mode.GetAbilityCategoryItems(2).Select(i => i.GetType().Name).OrderBy(n => n));
		Assert.Equal("AICriticalLv1 AIMaxHPLv1", Offer());

		// Each Max HP tier raises MaxHP by one: 4, then 5, then 6. The first tier also brings
		// CurrentHP to 4.
		new AIMaxHPLv1().RunEffect();
		Assert.Equal(4, (int)player.MaxHP);
		Assert.Equal(4, (int)player.CurrentHP);
		Assert.Equal("AICriticalLv1 AIMaxHPLv2", Offer());
		new AIMaxHPLv2().RunEffect();
		Assert.False(player.AbilityPacakge.MaxHPLv1.IsUsing());
		Assert.True(player.AbilityPacakge.MaxHPLv2.IsUsing());
		Assert.Equal(5, (int)player.MaxHP);
		Assert.Equal("AICriticalLv1 AIMaxHPLv3", Offer());
		new AIMaxHPLv3().RunEffect();
		Assert.Equal(6, (int)player.MaxHP);

		// Only the critical family is left: too few for the two choices, so the panel says so.
		Assert.Null(mode.GetAbilityCategoryItems(2));
		UIPanelEndlessLevelComplete panel = UICanvas.Instance.PanelEndlessLevelComplete;
		// With no item to offer, choosing category 2 raises the alert and keeps the category area
		// showing.
		panel.OpenAdapt();
		World.Press("UIPanelEndlessLevelComplete.ChooseCategory 2");
		Assert.True(UICanvas.Instance.TipAlert.gameObject.activeSelf);
		Assert.Equal(JsonLocalization.GetLanText("alert_no_item_to_choose"), UICanvas.Instance.TipAlert.AlertInfo.text);
		Assert.True(panel.CategoryArea.activeSelf);
		Assert.False(panel.ItemChooseArea.activeSelf);
	}

	[Fact]
	public void TheRelationTableNamesNoTierPastAFamilysLastOrForAnUnknownName()
	{
		AbilityRelationMgr.Init(); // as the game does before its lookups
		// For a last tier or an unknown name, the next-tier lookups give an empty string, while
		// the first-tier lookup here gives null.
		Assert.Equal("", AbilityRelationMgr.GetNextLvItemNameByItemName("AIMaxHPLv3"));
		Assert.Equal("", AbilityRelationMgr.GetNextLvItemNameByItemName("AICenterLightLv1"));
		Assert.Equal("", AbilityRelationMgr.GetNextLvItemNameByItemName("AINoSuchThingLv1"));
		Assert.Equal("", AbilityRelationMgr.GetNextLvNameByAbilityName("AbilitySkillCDLv2"));
		Assert.Null(AbilityRelationMgr.GetFirstLvNameByAbilityName("AbilityCriticalLv1"));
	}

	/// <summary>The round's ability list shows a count on the icon of a kind taken twice, though its icon template is kept hidden.</summary>
	[Fact]
	public void TheAbilityListCountsRepeatsFromAHiddenTemplate()
	{
		Round.Arcade();
		// Two vision tiers are logged by hand, without running their effects.
		Round.Play.Player.GetUsedAbilityLogList().AddRange(new AbilityItem[] { new AIVisionLv1(), new AIVisionLv2() });
		UIPanelAbilityList list = new GameObject("AbilityList").AddComponent<UIPanelAbilityList>();
		list.GirdParent = list.transform;
		list.IconTemplate = new GameObject("Icon");
		list.IconTemplate.AddComponent<UnityEngine.UI.Image>();
		new GameObject("Count").AddComponent<UnityEngine.UI.Text>().transform.SetParent(list.IconTemplate.transform);
		// The template is hidden before RefreshAll, yet the test expects the count text in the
		// first built icon to be active and to read 2.
		list.IconTemplate.SetActive(false);
		list.RefreshAll();
		UnityEngine.UI.Text count = list.GirdParent.GetChild(0).GetComponentInChildren<UnityEngine.UI.Text>();
		Assert.Equal("2", count.text);
		Assert.True(count.gameObject.activeSelf);
	}
}
