/// <summary>
/// Base for any player-facing item: subclasses override the key, description and icon getters, the
/// Localized getters pass those keys through JsonLocalization.GetLanText, and RunEffect does
/// nothing by default.
/// </summary>
public class Item
{
    public virtual string GetName()
    {
        return "";
    }

    public virtual string GetLocalizedName()
    {
        return JsonLocalization.GetLanText(GetName());
    }

    public virtual string GetDescribe()
    {
        return "";
    }

    public virtual string GetLocalizedDescribe()
    {
        return JsonLocalization.GetLanText(GetDescribe());
    }

    public virtual string GetExplanation()
    {
        return "";
    }

    public virtual string GetLocalizedDescribeWithExplanation()
    {
        string explanation = GetExplanation();
        if (string.IsNullOrEmpty(explanation))
        {
            return GetLocalizedDescribe();
        }
        // The explanation is appended as is, not looked up, after one space; without one, only the
        // localized description comes back.
        return GetLocalizedDescribe() + " " + explanation;
    }

    public virtual string GetIconPath()
    {
        return "";
    }

    public virtual void RunEffect()
    {
    }
}
