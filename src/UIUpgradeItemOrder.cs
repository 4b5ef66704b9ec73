/*
 * Creates the upgrade entries. Awake clones the template once per name in ItemNames, in array
 * order, under UpgradeItemParent, or under this object if none is set. Each name is assigned
 * before the clone's Start resolves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeItemOrder : MonoBehaviour
{
	public string[] ItemNames;
	public UIUpgradeItem theItemTmplt;
	public Transform UpgradeItemParent;
	
	public void Awake()
    {

		if(UpgradeItemParent == null)
		{
			UpgradeItemParent = transform;
		}
		for(int i=0; i< ItemNames.Length; i++)
		{
			GameObject item = GameObject.Instantiate(theItemTmplt.gameObject, UpgradeItemParent);
			
			UIUpgradeItem itemUi = item.GetComponent<UIUpgradeItem>();
			
			itemUi.ItemName = ItemNames[i];
			
			item.SetActive(true);
		}
    }
}
