using UnityEngine;

/// <summary>
/// Asks which equipped item a new one replaces when both slots are full. HideCancelBtn hides the
/// cancel button for the next ask only, so a forced swap cannot be skipped. The gun and skill
/// panels say which slots they mean.
/// </summary>
public abstract class UI_PanelChooseItemSwitch : UIPanel
{
    public bool HideCancelBtn = false;

    public GameObject BtnCancel;
    public UIItem NewItem;
    public UIItem[] SlotItems;

    protected Item _item;
    protected System.Action _onUsed;

    protected abstract int GetFreeSlotIdx();
    protected abstract Item GetSlotItem(int slot);
    protected abstract void TakeOff(int slot);

    /// <summary>
    /// With a free slot the item is equipped at once and onUsed runs; otherwise this panel opens
    /// and onUsed runs once a slot has been picked. A cancel never runs it.
    /// </summary>
    public void UseOrSwitch(Item item, System.Action onUsed)
    {
        if (GetFreeSlotIdx() >= 0)
        {
            HideCancelBtn = false;
            item.RunEffect();
            onUsed();
            return;
        }

        _item = item;
        _onUsed = onUsed;
        NewItem.theItem = item;
        SlotItems[0].theItem = GetSlotItem(0);
        SlotItems[1].theItem = GetSlotItem(1);
        BtnCancel.SetActive(!HideCancelBtn);
        OpenPanel();
        NewItem.RefreshItem();
        SlotItems[0].RefreshItem();
        SlotItems[1].RefreshItem();
    }

    /// <summary>
    /// Taking the old item off frees its slot, so the new item's own effect equips it there.
    /// </summary>
    public void ReplaceSlot(int slot)
    {
        TakeOff(slot);
        _item.RunEffect();
        HideCancelBtn = false;
        ClosePanel();
        _onUsed();
    }

    public void Cancel()
    {
        HideCancelBtn = false;
        ClosePanel();
    }
}
