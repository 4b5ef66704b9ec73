/// <summary>
/// Asks which equipped gun a new gun replaces when both gun slots are full.
/// </summary>
public class UI_PanelChooseItemGunSwitch : UI_PanelChooseItemSwitch
{
    protected override int GetFreeSlotIdx()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx();
    }

    protected override Item GetSlotItem(int slot)
    {
        GuardPlayerGunPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage;
        return slot == 0 ? package.Slot0Item : package.Slot1Item;
    }

    protected override void TakeOff(int slot)
    {
        MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(slot);
    }
}
