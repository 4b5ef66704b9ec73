/*
 * Negative card that takes HP from the player: one HP by default, or another amount set through
 * SetHP. ShouldPutIn offers it only while the player has at least 2 HP and the level is 22 or
 * lower.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CILoseHP : CardItem
{
    private int _hp = 1;

    public override ECategory GetCategory()
    {
        return ECategory.Negative;
    }

    public override String GetName()
    {
        return "ci_lose_hp";
    }

    public override String GetDescribe()
    {
        return "ci_lose_hp";
    }

    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/LoseHP";
    }

    public override String GetExplanation()
    {
        return "-" + GetHP();
    }

    public void SetHP(int hp)
    {
        _hp = hp;
    }

    public int GetHP()
    {
        return _hp;
    }

    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.Player.CurrentHP < 2)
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
        // The 2 HP floor is checked again when the card is applied. With the default loss of 1, a
        // player at 2 HP ends up at 1.
        if (GamePlayCtrl.Instance.Player.CurrentHP >= 2)
        {
            GamePlayCtrl.Instance.Player.CurrentHP -= GetHP();
        }
    }
}
