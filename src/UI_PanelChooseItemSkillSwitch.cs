using UnityEngine;

/// <summary>
/// Asks which equipped skill a new skill replaces when both skill slots are full. HideCancelBtn
/// hides the cancel button for the next ask only, so a forced swap cannot be skipped.
/// </summary>
public class UI_PanelChooseItemSkillSwitch : UIPanel
{
    public bool HideCancelBtn = false;

    public GameObject BtnCancel;
    public UIItem NewItem;
    public UIItem[] SlotItems;

    protected SkillItem _item;
    protected System.Action _onUsed;

    /// <summary>
    /// With a free slot the skill is equipped at once and onUsed runs; otherwise this panel opens
    /// and onUsed runs once a slot has been picked. A cancel never runs it.
    /// </summary>
    public void UseOrSwitch(SkillItem item, System.Action onUsed)
    {
        GuardPlayerSkillPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage;
        if (package.GetFreeSlotIdx() >= 0)
        {
            HideCancelBtn = false;
            item.RunEffect();
            onUsed();
            return;
        }

        _item = item;
        _onUsed = onUsed;
        NewItem.theItem = item;
        SlotItems[0].theItem = package.Slot0Item;
        SlotItems[1].theItem = package.Slot1Item;
        BtnCancel.SetActive(!HideCancelBtn);
        OpenPanel();
        NewItem.RefreshItem();
        SlotItems[0].RefreshItem();
        SlotItems[1].RefreshItem();
    }

    /// <summary>
    /// Taking the old skill off frees its slot, so the new skill's own effect equips it there.
    /// </summary>
    public void ReplaceSlot(int slot)
    {
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.TakeOffSkill(slot);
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
