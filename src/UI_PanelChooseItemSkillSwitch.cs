/// <summary>
/// Asks which equipped skill a new skill replaces when both skill slots are full.
/// </summary>
public class UI_PanelChooseItemSkillSwitch : UI_PanelChooseItemSwitch
{
    protected override int GetFreeSlotIdx()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.GetFreeSlotIdx();
    }

    protected override Item GetSlotItem(int slot)
    {
        GuardPlayerSkillPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage;
        return slot == 0 ? package.Slot0Item : package.Slot1Item;
    }

    protected override void TakeOff(int slot)
    {
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.TakeOffSkill(slot);
    }
}
