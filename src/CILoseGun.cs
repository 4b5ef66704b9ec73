/// <summary>
/// Negative card offered only in Endless mode, when GetFreeSlotIdx returns -1 and LevelNumber is at
/// most 25. RunEffect checks the mode and the -1 result again. Nothing is taken off if a slot has
/// become free after the card was put in. Otherwise it passes an index drawn by
/// RandomUtil.RandomIdx(2, false) to TakeOffGun.
/// </summary>
public class CILoseGun : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }
    public override string GetName()
    {
        return "ci_lose_gun";
    }
    public override string GetDescribe()
    {
        return "ci_lose_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LoseGun";
    }

    public override bool ShouldPutIn()
    {
        return 
            GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless 
            && GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx() == -1
            && GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber <= 25;
    }

    public override void RunEffect()
    {
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            if(GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx() == -1)
            {
                int idx = RandomUtil.RandomIdx(2, false);

                GamePlayCtrl.Instance.Player.GunPackage.TakeOffGun(idx);
            }
        }
    }
}
