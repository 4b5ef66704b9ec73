/*
 * Spawns unlock banners. Each call clones the hidden UIUnlockItem template under this object and
 * hands it either an item or a plain tip string. The clone animates and then destroys itself, so
 * several calls produce separate banners.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;


public class UIUnlockTips : MonoBehaviour
{
	public UIUnlockItem UnlockItemMother;

	public void Awake()
	{
		UnlockItemMother.gameObject.SetActive(false);
	}
	public void ShowUnlockWithItem(Item item)
	{
		GameObject clone = Instantiate(UnlockItemMother.gameObject, transform);
		clone.SetActive(true);
		
		UIUnlockItem ui = clone.GetComponent<UIUnlockItem>();
		ui.ShowUnlockItem(item);
	}
	public void ShowUnlockNoItem(string tip)
	{
		GameObject clone = Instantiate(UnlockItemMother.gameObject, transform);
		clone.SetActive(true);
		
		UIUnlockItem ui = clone.GetComponent<UIUnlockItem>();
		
		ui.ShowUnlockString(tip);
	}
}
