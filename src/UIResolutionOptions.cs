/*
 * Builds the resolution picker in Start. It initializes ResolutionCtrl, clones the hidden template
 * row once per usable resolution into the grid, and registers each clone with the sequence
 * controller. A row's index, its position in ItemList, and its position in UsableList all match.
 * After building, the highlight moves to the resolution currently in use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIResolutionOptions : MonoBehaviour {
	public GridLayoutGroup GLG;
	public UIResolutionItem ItemTemplate;

	protected List<UIResolutionItem> uiitemList;
	protected int itemIdx;

	public UISeqController SeqCtrl;

	// Use this for initialization
	void Start () {
		if (SeqCtrl == null) {
			SeqCtrl = GetComponent<UISeqController> ();
		}
		// The list is replaced so the controller's indices line up exactly with the rows built
		// below.
		SeqCtrl.ItemList = new List<UISeqItem> ();

		uiitemList = new List<UIResolutionItem> ();

		// The template is hidden so it never appears as an extra row. Its clones start inactive
		// and are activated one by one.
		ItemTemplate.gameObject.SetActive (false);

		// ResolutionCtrl is initialized before its UsableList is read below.
		MonoSingleton<ResolutionCtrl>.Instance.Init ();

		for (int i = 0; i < MonoSingleton<ResolutionCtrl>.Instance.UsableList.Count; i++) {
			GameObject copyItem = GameObject.Instantiate (ItemTemplate.gameObject, GLG.transform);
			UIResolutionItem copyItemScp = copyItem.GetComponent<UIResolutionItem> ();
			copyItemScp.Init (MonoSingleton<ResolutionCtrl>.Instance.UsableList [i].ResolutionPixel.x, MonoSingleton<ResolutionCtrl>.Instance.UsableList [i].ResolutionPixel.y, MonoSingleton<ResolutionCtrl>.Instance.UsableList [i].Desc, i);
			// For example, this gives the name "ResolutionItem_1920x1080 16:9".
			copyItemScp.gameObject.name = "ResolutionItem_" + copyItemScp.TxtHighLight.text;
			copyItemScp.gameObject.SetActive (true);
			uiitemList.Add (copyItemScp);

			// Each clone must carry a UISeqItem, because it is added to ItemList at position i.
			UISeqItem seqItem = copyItem.GetComponent<UISeqItem> ();
			SeqCtrl.ItemList.Add (seqItem);
		}
		// InitIdx runs only once every item is in ItemList.
		SeqCtrl.InitIdx ();
		RefreshAsOpen ();
	}

	public void RefreshAsOpen(){
		// CurrentUseIdx is used as a row index, which relies on rows following UsableList order.
		SeqCtrl.SetIdxByIdx (MonoSingleton<ResolutionCtrl>.Instance.CurrentUseIdx);
	}

	/// <summary>
	/// OnEnable runs before Start on the first enable, when SeqCtrl may still be unset; Start then
	/// selects the row. Later enables reselect the row in use.
	/// </summary>
	protected void OnEnable(){
		if (SeqCtrl != null) {
			RefreshAsOpen ();
		}
	}
}
