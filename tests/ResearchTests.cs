/*
 * Opens the research panel with a set star count and buys items through their rows. Row searches
 * all live UIUnlockResearchItem objects by ItemName, so it finds a row wherever it sits in the
 * list. OpenWithStars sets the stars before entering the panel, so the prices and button states
 * reflect that count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 10: the research panel unlocks items with stars.</summary>
public class ResearchTests
{
	static UIUnlockResearchItem Row(string itemName)
	{
		return Program.All(typeof(UIUnlockResearchItem)).Cast<UIUnlockResearchItem>().First(r => r.ItemName == itemName);
	}

	static void OpenWithStars(int stars)
	{
		World.StartMain();
		GameGlobalData.StarAmount = stars;
		World.Press("UICanvas.EnterUnlockPanel");
		World.Run(0.1f);
	}

	[Fact]
	public void ResearchUnlocksAnItemWithStarsAndListsItAfterTheLockedOnes()
	{
		OpenWithStars(1000);
		// SIAttUp costs 1000, exactly the stars held, so its button is usable and buying it leaves
		// 0.
		UIUnlockResearchItem row = Row("SIAttUp");
		Assert.True(row.gameObject.activeInHierarchy);
		Assert.True(row.LockedArea.activeSelf);
		Assert.Equal("1000", row.UnlockPriceTxt.text);
		Assert.True(row.UnlockBtn.interactable);

		row.PurchaseUnlock();

		Assert.Equal(0, GameGlobalData.StarAmount);
		Assert.True(new SIAttUp().HasUnlocked());
		Assert.True(row.UnlockArea.activeSelf);
		Assert.False(row.LockedArea.activeSelf);
		Assert.Equal("0", UICanvas.Instance.PanelUnlock.TxtStarNumber.text);
		// Another row keeps its own price of 1500 after the purchase.
		Assert.Equal("1500", Row("SIBackLight").UnlockPriceTxt.text);

		// Opened again, the list puts the locked items first, the unlocked ones after.
		World.Press("UICanvas.EnterMainPanel");
		World.Press("UICanvas.EnterUnlockPanel");
		World.Run(0.1f);
		Transform list = UICanvas.Instance.PanelUnlock.SkillItemsOrder.UpgradeItemParent;
		UIUnlockResearchItem[] rows = list.GetComponentsInChildren<UIUnlockResearchItem>();
		bool[] unlocked = rows.Select(r => r.theItem.HasUnlocked()).ToArray();
		// Sorting the flags false-first must leave them unchanged, so locked rows come first; the
		// bought row's index must be at or past the number of locked rows.
		Assert.Equal(unlocked.OrderBy(u => u), unlocked);
		Assert.Contains(false, unlocked);
		Assert.True(System.Array.IndexOf(rows, row) >= unlocked.Count(u => !u));
		Round.NoExceptions();
	}

	[Fact]
	public void TooFewStarsLeaveTheItemLockedWithItsButtonDimmed()
	{
		// One star short, the button is off, the price is not in the colour built here, and a
		// purchase changes nothing. Adding a star and refreshing turns both on.
		OpenWithStars(999);
		UIUnlockResearchItem row = Row("SIAttUp");
		Assert.False(row.UnlockBtn.interactable);
		Color gold = new Color(0.9490196f, 0.7019608f, 0.20784314f);
		Assert.NotEqual(gold, row.UnlockPriceTxt.color);

		row.PurchaseUnlock();

		Assert.Equal(999, GameGlobalData.StarAmount);
		Assert.False(new SIAttUp().HasUnlocked());
		GameGlobalData.AddStars(1);
		UICanvas.Instance.PanelUnlock.RefreshAfterPurchase();
		Assert.True(row.UnlockBtn.interactable);
		Assert.Equal(gold, row.UnlockPriceTxt.color);
	}
}
