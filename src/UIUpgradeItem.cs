/*
 * Drives one upgradeable entry in the upgrade panel. Start resolves the UpgradeAbleItem from
 * ItemName by reflection, fills the texts and icon, and shows either an unlock area or a level-up
 * area with a level display. Both purchase methods check affordability, spend stars and then ask
 * the upgrade panel to refresh. RefreshPuchaseInfo redraws prices, buttons and the level display,
 * and does nothing until the item exists.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIUpgradeItem : MonoBehaviour
{
	public String ItemName;
	public UpgradeAbleItem theItem;
	
    public Image ImgIcon;
	public Text ItemNameTitle;
	public Text ItemDesc;
	
	
	public GameObject LevelUpArea;
	public TwoStateItemCtrl LevelDispCtrl;
	public Text ItemUpgradeDesc;
	public Button UpgradeBtn;
	public Text PriceTxt;
	public Text UpgradeTxt;
	
	public GameObject LevelMaxTip;
	
	public GameObject UnlockArea;
	public Button UnlockBtn;
	public Text UnlockPriceTxt;
	public Text UnlockTxt;
    protected void Start()
    {
        try
		{
			// The item is recreated here even if one was set beforehand, and it replaces that one.
			// A name that is not a type in this assembly, or not an UpgradeAbleItem, is logged and
			// leaves the entry unfilled.
			theItem = (UpgradeAbleItem) (System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(ItemName) ?? throw new TypeLoadException(ItemName));
		}
		catch{
			Debug.LogError("can not get UpgradeAbleItem:"+ItemName);
            return;
		}
        
        ImgIcon.sprite = Resources.Load<Sprite>(theItem.GetIconPath()) ;
		
		ItemNameTitle.text = theItem.GetLocalizedName();
		ItemDesc.text = theItem.GetLocalizedDescribe();
		
		ItemUpgradeDesc.text = theItem.GetLocalizedGetUpgradeDesc();
		RefreshPuchaseInfo();
	}
	
	public void RefreshPuchaseInfo()
	{
		if(theItem == null){return;}
		
		RefreshPrice();
		
		
		
		RefreshBtnUsable();
		
		RefreshLevelDisp();
	}
	
	public void RefreshPrice()
	{
		PriceTxt.text =""+  theItem.GetUpgradePrice();
		
		UnlockPriceTxt.text = ""+ theItem.GetUnlockPrice();
	}
	
	public bool CanPurchaseIt()
	{
		// An upgrade needs enough stars and a level below the maximum. At the maximum the upgrade
		// button is hidden as well.
		if( theItem.GetUpgradePrice() <= GameGlobalData.StarAmount && !theItem.HasLevelMax())
		{
			return true;
		}
		return false;
	}
	public bool CanUnlockIt()
	{
		// Only the price is checked, not whether the item is already unlocked. Once it is
		// unlocked, the unlock area is hidden.
		if( theItem.GetUnlockPrice() <= GameGlobalData.StarAmount)
		{
			return true;
		}
		return false;
	}
	
	public void RefreshBtnUsable()
	{
		
		if(theItem.HasUnlocked())
		{
			LevelUpArea.SetActive(true);
			UnlockArea.SetActive(false);
			
			
			if(theItem.HasLevelMax())
			{
				LevelMaxTip.SetActive(true);
				UpgradeBtn.gameObject.SetActive(false);
			}
			else
			{
				LevelMaxTip.SetActive(false);
				UpgradeBtn.gameObject.SetActive(true);
			}
			
			if(CanPurchaseIt())
			{
				UpgradeBtn.interactable = true;
				UpgradeTxt.color = Color.white;
			}
			else
			{
				UpgradeBtn.interactable = false;
				UpgradeTxt.color = Color.gray;
			}
		}
		else
		{
			LevelUpArea.SetActive(false);
			UnlockArea.SetActive(true);
			
			if(CanUnlockIt())
			{
				UnlockBtn.interactable = true;
				UnlockTxt.color = Color.white;
			}
			else
			{
				UnlockBtn.interactable = false;
				UnlockTxt.color = Color.gray;
			}
			
		}
		
		
	}
	
	public void RefreshLevelDisp()
	{
		// The level row is rebuilt with one slot per maximum level before the current level is
		// shown.
		LevelDispCtrl.SetInitItems(LevelDispCtrl.transform, theItem.GetMaxLevel());
		LevelDispCtrl.DispItemsByIntValue(theItem.GetUpLevel());
		
	}
	
	public void PurchaseUpgrade()
	{
		if(CanPurchaseIt())
		{
			if(GameGlobalData.CostStars( theItem.GetUpgradePrice() ))
			{
				theItem.Upgrade();
			}
			MonoSingleton<UICanvas>.Instance.PanelUpgrade.RefreshAfterPurchase(); 
		}
	}
	
	public void PurchaseUnlock()
	{
		if(CanUnlockIt())
		{
			if(GameGlobalData.CostStars( theItem.GetUnlockPrice() ))
			{
				theItem.SetUnlocked();
			}
			MonoSingleton<UICanvas>.Instance.PanelUpgrade.RefreshAfterPurchase(); 
		}
	}
}
