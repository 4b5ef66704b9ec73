/*
 * Drives one research entry in the unlock panel. It resolves an UpgradeAbleItem from ItemName when
 * none is assigned, fills the icon, name and description, and keeps the price, the locked and
 * unlocked areas, the unlock button and the enable toggle in step with the item and the star
 * balance. RefreshPuchaseInfo redraws all purchase state and does nothing until the item exists.
 * PurchaseUnlock spends stars, marks the item unlocked and asks the unlock panel to refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockResearchItem : MonoBehaviour
{
	public String ItemName;
	public UpgradeAbleItem theItem;
	
    public Image ImgIcon;
	public Text ItemNameTitle;
	public Text ItemDesc;
	
	
	public GameObject UnlockArea;
	
	public GameObject LockedArea;
	public Button UnlockBtn;
	public Text UnlockPriceTxt;
	public Image StarImg; 
	public Text UnlockBtnTxt;
	
	public Toggle EnableToggle;
	
    public void Start()
    {
        if(theItem == null)
        {
            try
			{
				// ItemName must be the full name of an UpgradeAbleItem type in this assembly. An
				// unknown name yields null, which is turned into an exception so that it and a bad
				// cast both end in the same log and return, leaving the entry unfilled.
				theItem = (UpgradeAbleItem) (System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(ItemName) ?? throw new TypeLoadException(ItemName));
			}
			catch{
				Debug.LogError("can not get UpgradeAbleItem:"+ItemName);
                return;
			}
        }
        
        ImgIcon.sprite = Resources.Load<Sprite>(theItem.GetIconPath()) ;
		
		ItemNameTitle.text = theItem.GetLocalizedName();
		ItemDesc.text = theItem.GetLocalizedDescribe();
		
		RefreshPuchaseInfo();
	}
    
    public void OnEnable()
    {
        if(theItem == null){return;}

        ItemNameTitle.text = theItem.GetLocalizedName();
		ItemDesc.text = theItem.GetLocalizedDescribe();
    }
    
	public void RefreshPuchaseInfo()
	{
		if(theItem == null){return;}
		
		RefreshPrice();
		
		RefreshBtnUsable();
		
		RefreshEnableToggle();
	}
	
	public void RefreshPrice()
	{
		
		UnlockPriceTxt.text = ""+ theItem.GetUnlockPrice();
	}
	
	public bool CanUnlockIt()
	{
		if( theItem.GetUnlockPrice() <= GameGlobalData.StarAmount && !theItem.HasUnlocked())
		{
			return true;
		}
		return false;
	}
	
	public void RefreshBtnUsable()
	{
		
		// An unlocked item shows only the unlocked area and returns before the button styling,
		// since there is nothing left to buy.
		if(theItem.HasUnlocked())
		{
			LockedArea.SetActive(false);
			UnlockArea.SetActive(true);
			return;
		}
		else
		{
			UnlockArea.SetActive(false);
			LockedArea.SetActive(true);
		}
		
		// Affordable and not yet unlocked gets one color set and an interactable button; otherwise
		// the button is disabled and a second color set is used.
		if(CanUnlockIt())
		{
			UnlockBtn.interactable = true;
			StarImg.color = new Color(0.9490196f, 0.7019608f, 0.20784314f);
			UnlockPriceTxt.color = new Color(0.9490196f, 0.7019608f, 0.20784314f);
			UnlockBtnTxt.color = new Color(0.76862746f, 0.8666667f, 0.95686275f);
		}
		else
		{
			UnlockBtn.interactable = false;
			StarImg.color = new Color(0.4745098f, 0.3509804f, 0.10392157f);
			UnlockPriceTxt.color = new Color(0.4745098f, 0.3509804f, 0.10392157f);
			UnlockBtnTxt.color = new Color(0.38431373f, 0.43333334f, 0.47843137f);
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
			MonoSingleton<UICanvas>.Instance.PanelUnlock.RefreshAfterPurchase(); 
		}
	}

	public void CheckToggleAndSetEnable()
	{
		if(EnableToggle.isOn)
		{
			theItem.SetEnabled(true);
		}
		else
		{
			theItem.SetEnabled(false);
		}
	}
	
	public void RefreshEnableToggle()
	{
		if(theItem.IsEnabled())
		{
			EnableToggle.isOn = true;
		}
		else
		{
			EnableToggle.isOn = false;
		}
	}
}
