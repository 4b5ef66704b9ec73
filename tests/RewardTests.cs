/*
 * Covers the rewards between levels: the arcade item choice with its gun and skill slot rules, and
 * the endless fate cards with their timing, draw rules and series filters. ClearArcadeLevelOne
 * starts arcade, fires until the choice panel opens within 45 s, then stops firing, so each arcade
 * test starts at the choice after level 1. Card tests either clear a real endless level or set
 * LevelNumber and LastShowCardLevel directly and then call the card controller.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 3: the item choice between arcade levels and the fate cards between endless levels.</summary>
public class RewardTests
{
	static UIPanelChooseItem ClearArcadeLevelOne()
	{
		Round.Arcade();
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelChooseItem), 45));
		World.Press("PlayerInputCtrl.StopFire");
		return UICanvas.Instance.PanelChooseItem;
	}

	[Fact]
	public void AChosenGunFillsTheFreeSlotAndTheNextLevelStarts()
	{
		UIPanelChooseItem panel = ClearArcadeLevelOne();
		// With nothing selected, Confirm is off and a confirm press leaves the panel open.
		Assert.False(panel.TabCtrl.BtnConfirm.interactable);
		World.Press("UIPanelChooseItem.ConfirmSelected");
		Assert.True(Round.Open(panel));

		UIItem gun = panel.ItemHeads[0];
		// Selecting a head fills the title with its localized name and sets a non-empty
		// description.
		World.Press("UIPanelChooseItem.SelectItem UIItem:0");
		Assert.True(panel.TabCtrl.BtnConfirm.interactable);
		Assert.Equal(gun.theItem.GetLocalizedName(), panel.TabCtrl.TxtItemTitle.text);
		Assert.NotEqual("", panel.TabCtrl.TxtDescribe.text);
		World.Press("UIPanelChooseItem.ConfirmSelected");

		Assert.False(Round.Open(panel));
		// The gun fills the free Slot1, and level 2 starts in both the mode and its level
		// controller.
		Assert.Same(gun.theItem, Round.Play.Player.GunPackage.Slot1Item);
		Assert.Equal(2, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		Assert.Equal(2, Round.Play.ArcadeLevelMode.CurrentLevelCtrl.Level);

		// A skill goes to the free first skill slot without asking.
		panel.OpenPanel();
		Item skill = panel.ItemHeads[1].theItem;
		World.Press("UIPanelChooseItem.SelectItem UIItem:1");
		World.Press("UIPanelChooseItem.ConfirmSelected");
		Assert.False(Round.Open(panel.PanelChooseItemSkillSwitch));
		Assert.Same(skill, Round.Play.Player.SkillPackage.Slot0Item);
		Assert.Equal(3, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		Round.NoExceptions();
	}

	[Fact]
	public void WithBothGunSlotsFullAGunAsksWhichToReplaceAndACancelReturnsToTheChoice()
	{
		UIPanelChooseItem panel = ClearArcadeLevelOne();
		// Once a shotgun fills Slot1, the machine gun is the only gun left to offer, and six fresh
		// draws all show it first.
		new WIShotGun().RunEffect();
		for (int i = 0; i < 6; i++)
		{
			panel.OpenPanel(); // drawn anew: the equipped guns are no longer offered
			Assert.IsType<WIMachineGun>(panel.ItemHeads[0].theItem);
		}

		World.Press("UIPanelChooseItem.SelectItem UIItem:0");
		World.Press("UIPanelChooseItem.ConfirmSelected");
		UI_PanelChooseItemGunSwitch swap = panel.PanelChooseItemGunSwitch;
		Assert.True(Round.Open(swap));
		Assert.True(swap.BtnCancel.activeSelf);
		Assert.IsType<WIRifleGun>(swap.SlotItems[0].theItem);
		Assert.IsType<WIShotGun>(swap.SlotItems[1].theItem);
		// Cancel returns to the choice without advancing the level.
		World.Press("UI_PanelChooseItemGunSwitch.Cancel");
		Assert.False(Round.Open(swap));
		Assert.True(Round.Open(panel));
		Assert.Equal(1, (int)Round.Play.ArcadeLevelMode.LevelNumber);

		World.Press("UIPanelChooseItem.ConfirmSelected");
		// Replacing slot 0 puts the machine gun where the rifle was and starts level 2.
		World.Press("UI_PanelChooseItemGunSwitch.ReplaceSlot 0");
		GuardPlayerGunPackage guns = Round.Play.Player.GunPackage;
		Assert.IsType<WIMachineGun>(guns.Slot0Item);
		Assert.IsType<WIShotGun>(guns.Slot1Item);
		Assert.False(Round.Open(panel));
		Assert.Equal(2, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		Round.NoExceptions();
	}

	[Fact]
	public void AFateCardFlipsShowsItsEffectAndRunsItOnConfirm()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		mode.LastShowCardLevel = -4; // five levels since the last card: one is due
		Round.ClearLevel();
		CardsCtrl cards = UICanvas.Instance.PanelEndlessLevelComplete.Cards;
		Assert.True(Round.Open(cards));
		// ClearLevel at level 1 records 1 as the last card level, and the category chooser is
		// locked while the cards are up.
		Assert.Equal(1, mode.LastShowCardLevel);
		Assert.True(cards.ChooseArea.activeSelf);
		Assert.False(cards.ShowArea.activeSelf);
		Assert.False(UICanvas.Instance.PanelEndlessLevelComplete.CategoryChooseSeqCtrl.Usable);

		UnityEngine.Random.InitState(5); // the same draw, whatever the level's spawns took
		// Flipping card 1 disables every card. The description shows after 0.7 s and OK after
		// another 0.7 s; confirming runs the effect and hands control back to the chooser.
		World.Press("CardsCtrl.OpenCardAnim 1");
		Assert.All(cards.CardButtons, b => Assert.False(b.interactable));
		World.Run(0.7f);
		Assert.True(cards.ShowArea.activeSelf);
		Assert.Equal(new CIPowerUpTemp().GetLocalizedDescribeWithExplanation(), cards.CardDesc.text); // the seeded draw
		Assert.False(cards.BtnOK.activeSelf);
		World.Run(0.7f);
		Assert.True(cards.BtnOK.activeSelf);

		Assert.False(mode.RuntimeExtra.PowerUp);
		World.Press("CardsCtrl.ConfirmCurrent");
		Assert.True(mode.RuntimeExtra.PowerUp);
		Assert.False(Round.Open(cards));
		Assert.True(Round.Open(UICanvas.Instance.PanelEndlessLevelComplete));
		Assert.True(UICanvas.Instance.PanelEndlessLevelComplete.CategoryChooseSeqCtrl.Usable);
		Round.NoExceptions();
	}

	[Fact]
	public void CardsComeEveryFiveLevelsAtLatestAndNoneTwoLevelsInARow()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		CardsCtrl cards = UICanvas.Instance.PanelEndlessLevelComplete.Cards;
		// Level 6 right after a card at 5 is refused. Level 10, five levels later, is shown and
		// recorded, and asking again at 10 is refused.
		mode.LevelNumber = 6;
		mode.LastShowCardLevel = 5;
		Assert.False(cards.ShouldShowCard());
		Assert.Equal(5, mode.LastShowCardLevel);
		mode.LevelNumber = 10;
		Assert.True(cards.ShouldShowCard());
		Assert.Equal(10, mode.LastShowCardLevel);
		Assert.False(cards.ShouldShowCard());
	}

	[Fact]
	public void OnlyOneBadCardARun()
	{
		Round.Endless();
		CardsCtrl cards = UICanvas.Instance.PanelEndlessLevelComplete.Cards;
		// Across 300 draws, the first negative card sets HasGotBadCardThisTime and no other
		// negative follows, while neutral cards still appear.
		List<CardItem> drawn = Enumerable.Range(0, 300).Select(i => cards.GetCardItem()).ToList();
		int firstBad = drawn.FindIndex(c => c.GetCategory() == CardItem.ECategory.Negative);
		Assert.True(firstBad >= 0);
		Assert.True(Round.Play.EndlessLevelMode.HasGotBadCardThisTime);
		Assert.DoesNotContain(drawn.Skip(firstBad + 1), c => c.GetCategory() == CardItem.ECategory.Negative);
		Assert.Contains(drawn, c => c.GetCategory() == CardItem.ECategory.Neutral);
	}

	/// <summary>The series leave out what cannot apply: no skill ban past level 12, no lost gun with a free slot, one level back a run.</summary>
	[Fact]
	public void CardSeriesLeaveOutCardsThatCannotApply()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		CardsCtrl cards = UICanvas.Instance.PanelEndlessLevelComplete.Cards;
		List<string> Names(CardItem.ECategory c) => cards.GetCardsSeries(c).Select(d => d.theItem.GetType().Name).ToList();

		// At the start, the skill ban is offered, gun loss is left out while Slot1 is free, and
		// level back is offered. Filling both gun slots, moving to level 13 and marking level back
		// as used flips each of these.
		Assert.Contains("CISkillForbbiden", Names(CardItem.ECategory.Negative));
		Assert.DoesNotContain("CILoseGun", Names(CardItem.ECategory.Negative));
		Assert.Contains("CILevelBack", Names(CardItem.ECategory.Positive));
		new WIShotGun().RunEffect();
		mode.LevelNumber = 13;
		mode.RuntimeExtra.HasLevelBack = true;
		Assert.DoesNotContain("CISkillForbbiden", Names(CardItem.ECategory.Negative));
		Assert.Contains("CILoseGun", Names(CardItem.ECategory.Negative));
		Assert.DoesNotContain("CILevelBack", Names(CardItem.ECategory.Positive));
		Assert.All(cards.GetCardsSeries(CardItem.ECategory.Neutral), d => Assert.Equal(CardItem.ECategory.Neutral, d.theItem.GetCategory()));
	}

	/// <summary>With every ability at its last tier, an ability card has none to roll and holds none.</summary>
	[Fact]
	public void AnAbilityCardHoldsNoneOnceEveryAbilityIsAtItsLastTier()
	{
		Round.Endless();
		// Running all three tiers of max HP and critical reaches the last tier of each, so the
		// card finds no ability to hold and is unusable.
		foreach (AbilityItem ai in new AbilityItem[] { new AIMaxHPLv1(), new AIMaxHPLv2(), new AIMaxHPLv3(), new AICriticalLv1(), new AICriticalLv2(), new AICriticalLv3() })
		{
			ai.RunEffect();
		}
		CIAbility card = new CIAbility();
		Assert.Null(card.GetAbility());
		Assert.False(card.IsUsable());
		Round.NoExceptions();
	}
}
