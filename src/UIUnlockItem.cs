/*
 * Shows a one-shot unlock banner. ShowUnlockItem or ShowUnlockString fills the name text and the
 * optional item icon, then DoDispAnim slides the banner in from StartPositionX, holds it for Stay
 * seconds, slides it back and destroys the object. The tweens ignore the time scale, so they still
 * play while the game's time scale is zero.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class UIUnlockItem : MonoBehaviour
{
	public float StartPositionX = -500;
	public float EndPositionX;
	public float Duration = 1;
	public float Stay = 3;
	public UIItem theUIItem;
	public Text NameText;
	
	public void Awake()
	{
		if(theUIItem == null)
		{
			theUIItem = GetComponent<UIItem>();
		}
	}
	public void DoDispAnim()
	{
		float extraPositionX = 0;
		if((float)Screen.width/Screen.height > 2.05){
			extraPositionX += 120;
		}
		// Each sibling beyond the second adds one second of delay before the slide-in. With 4
		// children under the parent the delay is 2 seconds, and with 2 or fewer it is 0.
		float staggerDelay = transform.parent.childCount - 2;
		if(staggerDelay <= 0)
		{
			staggerDelay = 0;
		}
		
		RectTransform thisRectTrans = GetComponent<RectTransform>();
		thisRectTrans.anchoredPosition = 
		new Vector2(StartPositionX, thisRectTrans.anchoredPosition.y);
		thisRectTrans.DOAnchorPosX(EndPositionX + extraPositionX, Duration)
		.SetUpdate(true)
		.SetDelay(staggerDelay)
		.OnComplete(() =>{
			thisRectTrans.DOAnchorPosX(StartPositionX, Duration)
			.SetUpdate(true)
			.SetDelay(Stay)
			.OnComplete(() =>{
				BackToHide();
			});
		});
	}

	public  void ShowUnlockItem(Item item)
	{
		if(theUIItem != null)
		{
			theUIItem.theItem = item;
			theUIItem.RefreshItem();
			theUIItem.gameObject.SetActive(true);
		}
		gameObject.SetActive(true);
	    NameText.text = item.GetLocalizedName();
		Debug.Log("ShowUnlockItem in UIUnlockItem");
		DoDispAnim();
	}
	
	public  void ShowUnlockString(string text)
	{
		if(theUIItem != null)
		{
			
			theUIItem.gameObject.SetActive(false);
		}
		gameObject.SetActive(true);
		NameText.text = text;
		DoDispAnim();
	}
	
	public void BackToHide()
	{
		Destroy(gameObject);
	}
}
