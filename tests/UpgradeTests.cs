/*
 * Opens the upgrade panel with a set number of stars and buys skill levels, ability levels and
 * unlocks through its rows. It checks the stars spent, levels, prices and button states. Row and
 * LevelsLit read the panel built by OpenWithStars, so the row-based tests call OpenWithStars
 * first. Bought levels are expected to reach the player only on the next StartGame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 9: the upgrade panel buys skill and ability levels with stars.</summary>
public class UpgradeTests
{
	static UIUpgradeItem Row(string itemName)
	{
		// Searches every live UIUpgradeItem by ItemName. First throws if no row has that name.
		return Program.All(typeof(UIUpgradeItem)).Cast<UIUpgradeItem>().First(r => r.ItemName == itemName);
	}

	static void OpenWithStars(int stars)
	{
		World.StartMain();
		// Sets the count directly rather than adding to it, so each test starts from an exact
		// balance.
		GameGlobalData.StarAmount = stars;
		World.Press("UICanvas.EnterUpgradePanel");
		World.Run(0.1f);
	}

	static int LevelsLit(UIUpgradeItem row)
	{
		// A level counts as lit when its marker's second child is active and its first child is
		// inactive.
		return row.LevelDispCtrl.Items.Count(i => i.transform.GetChild(1).gameObject.activeSelf && !i.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void UpgradePanelBuysTheNextLevelWithStars()
	{
		OpenWithStars(100);
		UIUpgradeItem row = Row("SIAlugen");
		Assert.True(row.gameObject.activeInHierarchy);
		Assert.Equal("60", row.PriceTxt.text);
		Assert.True(row.UpgradeBtn.interactable);
		Assert.Equal(1, LevelsLit(row));

		row.PurchaseUpgrade();

		// 100 − 60 leaves 40, which is below the next price of 150, so the button turns off.
		Assert.Equal(40, GameGlobalData.StarAmount);
		Assert.Equal(2, new SIAlugen().GetUpLevel());
		Assert.Equal("40", UICanvas.Instance.PanelUpgrade.TxtStarNumber.text);
		Assert.Equal("150", row.PriceTxt.text);
		Assert.False(row.UpgradeBtn.interactable);
		Assert.Equal(2, LevelsLit(row));
		Assert.Equal(6, row.LevelDispCtrl.Items.Count);
		Round.NoExceptions();
	}

	[Fact]
	public void TooFewStarsBuyNothingAndTheExactPriceIsEnough()
	{
		OpenWithStars(59);
		UIUpgradeItem row = Row("SIAlugen");
		Assert.False(row.UpgradeBtn.interactable);
		Assert.Equal(Color.gray, row.UpgradeTxt.color);

		// 59 is one short of the 60 price, so the button is off and this call changes nothing.
		row.PurchaseUpgrade();
		Assert.Equal(59, GameGlobalData.StarAmount);
		Assert.Equal(1, new SIAlugen().GetUpLevel());

		GameGlobalData.AddStars(1);
		row.PurchaseUpgrade();
		Assert.Equal(0, GameGlobalData.StarAmount);
		Assert.Equal(2, new SIAlugen().GetUpLevel());
	}

	[Fact]
	public void PricesRiseLinearlyToTheMaxLevelWhereBuyingStops()
	{
		OpenWithStars(2000);
		UIUpgradeItem row = Row("SIAlugen");
		for (int i = 0; i < 6; i++)
		{
			row.PurchaseUpgrade();
		}
		// 60 + 150 + 240 + 330 + 420: five steps take level 1 to the max, 6; the sixth buys nothing.
		Assert.Equal(800, GameGlobalData.StarAmount);
		Assert.Equal(6, new SIAlugen().GetUpLevel());
		Assert.True(row.LevelMaxTip.activeSelf);
		Assert.False(row.UpgradeBtn.gameObject.activeSelf);
		Assert.Equal(6, LevelsLit(row));

		// The abilities tab lists abilities, whose prices can differ (critical: 500 to 900).
		UIUpgradeTypeCtrl tabs = UICanvas.Instance.PanelUpgrade.UpgradeTabTypeCtrl;
		tabs.OnHeadSelected(tabs.TabHeads[1]);
		World.Run(0.1f);
		Assert.False(UICanvas.Instance.PanelUpgrade.ScrollViewSkill.gameObject.activeSelf);
		UIUpgradeItem critical = Row("AICriticalLv1");
		Assert.True(critical.gameObject.activeInHierarchy);
		Assert.Equal("500", critical.PriceTxt.text);
		critical.PurchaseUpgrade();
		Assert.Equal("580", critical.PriceTxt.text);
		// Each critical level adds 80 (500, 580, and so on up to 900 over five steps). Spending
		// 500 from 800 leaves 300.
		Assert.Equal(300, GameGlobalData.StarAmount);
	}

	[Fact]
	public void BoughtLevelsTakeEffectWhenTheNextRoundStarts()
	{
		// 1080 is exactly 500 + 580, the price of two critical levels, as the 0 balance below
		// confirms.
		OpenWithStars(1080);
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.5f);
		// These values come from a started round, so they can be compared with the next round
		// after buying.
		GuardPlayerAbilityPackage abilities = GamePlayCtrl.Instance.Player.AbilityPacakge;
		int lv1 = abilities.CriticalLv1.CriticalPercent, lv3 = abilities.CriticalLv3.CriticalPercent;
		float shield = abilities.AutoProtectLv1.GetPercent();

		World.Press("UICanvas.EnterUpgradePanel");
		UIUpgradeTypeCtrl tabs = UICanvas.Instance.PanelUpgrade.UpgradeTabTypeCtrl;
		tabs.OnHeadSelected(tabs.TabHeads[1]);
		World.Run(0.1f);
		Row("AICriticalLv1").PurchaseUpgrade();
		Row("AICriticalLv1").PurchaseUpgrade();
		Assert.Equal(0, GameGlobalData.StarAmount);
		// Upgraded directly, with no stars, so that the round also carries a level bought outside
		// the panel.
		new AIAutoProtectLv1().Upgrade();
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.5f);

		abilities = GamePlayCtrl.Instance.Player.AbilityPacakge;
		Assert.Equal(lv1 + 2, abilities.CriticalLv1.CriticalPercent);
		// Two critical purchases are expected to add 2 to the Lv1 percent and 6 to the Lv3
		// percent.
		Assert.Equal(lv3 + 6, abilities.CriticalLv3.CriticalPercent);
		Assert.True(abilities.AutoProtectLv1.GetPercent() > shield);
	}

	[Fact]
	public void LockedItemShowsItsUnlockPriceAndEachUnlockRaisesTheNext()
	{
		OpenWithStars(1200);
		UIUpgradeItem row = Row("SIAttUp");
		Assert.True(row.UnlockArea.activeSelf);
		Assert.False(row.LevelUpArea.activeSelf);
		Assert.Equal("1000", row.UnlockPriceTxt.text);
		Assert.True(row.UnlockBtn.interactable);

		row.PurchaseUnlock();

		Assert.Equal(200, GameGlobalData.StarAmount);
		Assert.True(row.LevelUpArea.activeSelf);
		Assert.False(row.UnlockArea.activeSelf);
		UIUpgradeItem next = Row("SIBackLight");
		// One unlock already made raises the next price to 1500, more than the 200 left. That
		// button is off and its purchase does nothing.
		Assert.Equal("1500", next.UnlockPriceTxt.text);
		Assert.False(next.UnlockBtn.interactable);
		next.PurchaseUnlock();
		Assert.False(new SIBackLight().HasUnlocked());
		Assert.Equal(200, GameGlobalData.StarAmount);
	}

	/// <summary>With ads in use: 500 more each unlock up to 3, then up to 10, 300 more each after, 12000 at most.</summary>
	[Theory]
	[InlineData(3, 2500)]
	[InlineData(4, 3500)]
	[InlineData(11, 6800)]
	[InlineData(40, 12000)]
	public void UnlockPriceGrowsWithUnlocksMade(int unlocks, int price)
	{
		// Fresh starts the unlock count from zero, and the loop adds unlocks without spending
		// stars. Three steps of 500 over the first price of 1000 give 2500, and 40 unlocks reach
		// the 12000 cap.
		World.Fresh();
		for (int i = 0; i < unlocks; i++)
		{
			UpgradeAbleItem.AddUnlockCnt();
		}
		Assert.Equal(price, new SIAttUp().GetUnlockPrice());
	}
}
