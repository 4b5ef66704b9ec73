/// <summary>
/// Base card whose virtual defaults make a card Neutral, always put in and usable, with an empty
/// Reroll, for subclasses to override.
/// </summary>
public class CardItem : Item
{
    public enum ECategory
    {
        Positive,
        Neutral,
        Negative,
    }

    public virtual ECategory GetCategory()
    {
        return ECategory.Neutral;
    }

    public virtual bool ShouldPutIn()
    {
        return true;
    }

    public virtual void Reroll()
    {

    }

    public virtual bool IsUsable()
    {
        return true;
    }
}
