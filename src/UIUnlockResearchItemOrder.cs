/*
 * Builds the list of research unlock entries and keeps it sorted with locked entries first. Awake
 * clones the template once per name in ItemNames. Start and OnEnable only raise a flag, so the
 * reorder runs on the next Update, after the clones' own Start has had a chance to create their
 * items. Reorder moves the children by sibling index and rebuilds SeqController's item list from
 * the active children in the new order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockResearchItemOrder : MonoBehaviour
{
	public string[] ItemNames;
	public UIUnlockResearchItem theItemTmplt;
	public Transform UpgradeItemParent;
	public UISeqController SeqController;
	
	private bool nextFrameReorder;
	public void Awake()
    {

		if(UpgradeItemParent == null)
		{
			UpgradeItemParent = transform;
		}
		for(int i=0; i< ItemNames.Length; i++)
		{
			GameObject item = GameObject.Instantiate(theItemTmplt.gameObject, UpgradeItemParent);
			
			UIUnlockResearchItem itemUi = item.GetComponent<UIUnlockResearchItem>();
			
			// The name is set during this Awake, so it is in place before the clone's Start
			// resolves it.
			itemUi.ItemName = ItemNames[i];
			
			item.SetActive(true);
		}
    }
    public void Start()
    {
        nextFrameReorder = true;
    }
    public void OnEnable()
    {
        nextFrameReorder = true;
    }
    
    protected void Update()
    {
        if(nextFrameReorder)
        {
            nextFrameReorder = false;
            Reorder();
        }
    }

    public void Reorder()
    {
        Debug.Log("Reorder !"+gameObject.name);
        UIUnlockResearchItem[] itemUis = UpgradeItemParent.GetComponentsInChildren<UIUnlockResearchItem>();
        List<UIUnlockResearchItem> lockedList = new List<UIUnlockResearchItem>();
        List<UIUnlockResearchItem> unlockedList = new List<UIUnlockResearchItem>();
        for (int i = 0; i < itemUis.Length; i++)
        {
            // Inactive children are skipped, so they are neither sorted nor passed to
            // SeqController.
            if(itemUis[i].gameObject.activeInHierarchy)
            {
                if(itemUis[i].theItem == null)
                {
                    
                    Debug.Log("some one no item: "
                    	+ itemUis[i].gameObject.name
                    	+ ", "+ itemUis[i].ItemName);
                    // If any active entry has no item yet, the whole reorder is abandoned and
                    // SeqController keeps its previous list.
                    return;
                }
                else if(itemUis[i].theItem.HasUnlocked())
                {
                    unlockedList.Add(itemUis[i]);
                }
		        else{
		            lockedList.Add(itemUis[i]);
		        }
            }
        }
        
        Debug.Log("lockedList count " + lockedList.Count);
        Debug.Log("unlockedList count " + unlockedList.Count);
        int l_thisIdx = 0;
        for (int i = 0; i < lockedList.Count; i++)
        {
            Debug.Log("lockedList[i].transform " + i +" " + l_thisIdx );
            // Locked entries take indices 0, 1, and so on, and unlocked ones follow. With 2 locked
            // and 3 unlocked entries, the unlocked ones get indices 2 to 4, and each group keeps
            // its order from GetComponentsInChildren.
            lockedList[i].transform.SetSiblingIndex(l_thisIdx);
            l_thisIdx ++;
        }
        for (int i = 0; i < unlockedList.Count; i++)
        {
            unlockedList[i].transform.SetSiblingIndex(l_thisIdx );
            l_thisIdx ++;
        }

        //reInit SeqController
        SeqController.ResetParams();
        SeqController.ItemList = new List<UISeqItem>();
		for(int i=0; i< UpgradeItemParent.childCount; i++)
		{
			if(UpgradeItemParent.GetChild(i).gameObject.activeInHierarchy )
			{
				UISeqItem seqItem = 
			    UpgradeItemParent.GetChild(i).GetComponent<UISeqItem>();
			    SeqController.ItemList.Add(seqItem);
			}
		}
		SeqController.InitIdx();
    }
}
