/// <summary>
/// Negative-category card whose description key is the same string as its name. RunEffect only acts
/// in Endless mode, where it sets NextExtraStick on the endless mode's NotCalculateThingCtrl. In
/// any other mode it changes nothing. ShouldPutIn is inherited unchanged from CardItem.
/// </summary>
public class CIExtraStick : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }
    public override string GetName()
    {
        return "ci_extra_stick";
    }
    public override string GetDescribe()
    {
        return "ci_extra_stick";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/ExtraStick";
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.NotCalculateThingCtrl.NextExtraStick = true;
        }
    }
}
