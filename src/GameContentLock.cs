/// <summary>
/// A lock on a piece of content, made by class name from UILockArea. The unlocked flag is saved
/// under "LCK2_" plus the class name ("LCK_" keys belong to the upgradeable items), and the tip
/// comes from the key "unlock_tip_" plus the class name.
/// </summary>
public class GameContentLock
{
    public virtual bool HasUnlocked()
    {
        return GameSave.GetInt(GameDef.SAVE_LOCKV2_PREFIX + GetType().Name, 0) > 0;
    }

    public virtual string GetUnlockTip()
    {
        return "unlock_tip_" + GetType().Name;
    }

    public virtual string GetUnlockTipLocalLan()
    {
        return JsonLocalization.GetLanText(GetUnlockTip());
    }
}
