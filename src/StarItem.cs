/// <summary>
/// Works as a reward item that adds Amount stars to the global total when used; Amount defaults to
/// 1.
/// </summary>
public class StarItem : Item
{
	public int Amount = 1;

	public override string GetName()
	{
		return "word_star";
	}

	public override string GetDescribe()
	{
		return "";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Panel/allied-star";
	}

	public override void RunEffect()
	{
		GameGlobalData.AddStars(Amount);
	}
}
