/*
 * Negative card, endless mode only, that removes one of the player's skills chosen at random. It
 * is offered only when no skill slot is free and the level is 22 or lower.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CILoseSkill : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }


    public override String GetName()
    {
        return "ci_lose_skill";
    }

    public override String GetDescribe()
    {
        return "ci_lose_skill";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LoseSkill";
    }

    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.GamePlayMode != GameDef.EGamePlayMode.Endless)
        {
            return false;
        }

        // A free-slot index of -1 is read as all slots being full. Any other value means a slot is
        // free, so the card is left out.
        if (GamePlayCtrl.Instance.Player.SkillPackage.GetFreeSlotIdx() != -1)
        {
            return false;
        }

        if (GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber > 22)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        // Repeats ShouldPutIn's slot check, so no skill is removed if a slot has come free since
        // the card was offered.
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless &&
            GamePlayCtrl.Instance.Player.SkillPackage.GetFreeSlotIdx() == -1)
        {
            int idx = RandomUtil.RandomIdx(2);
            GamePlayCtrl.Instance.Player.SkillPackage.TakeOffSkill(idx);
        }
    }
}
