/*
 * Positive card that restores 1 or 2 HP, rolled on first read. It is offered only while the
 * player's current HP is below max HP.
 */
using System;

public class CIRegenHP : CardItem
{
    private int _hp;
    
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }

    public override String GetName()
    {
        return "ci_regen_hp";
    }

    public override String GetDescribe()
    {
        return "ci_regen_hp";
    }

    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/RegenerateHP";
    }

    public override String GetExplanation()
    {
        return "+" + GetHP();
    }

    public void SetHP(int hp)
    {
        _hp = hp;
    }

    public override void Reroll()
    {
        //90% + 1, 10% + 2
        if (RandomUtil.RandomIdx(10) < 9)
        {
            SetHP(1);
        }
        else
        {
            SetHP(2);
        }
    }

    public int GetHP()
    {
        // Zero marks an unrolled amount. Both possible rolls are non-zero, so GetExplanation and
        // RunEffect see the same value once it is set.
        if (_hp == 0) {
            Reroll();
        }
        return _hp;
    }

    public override bool ShouldPutIn()
    {
        if (GamePlayCtrl.Instance.Player.CurrentHP >= GamePlayCtrl.Instance.Player.MaxHP)
        {
            return false;
        }

        return true;
    }

    public override void RunEffect()
    {
        // Max HP is not checked again here, so any limit on the restored amount is up to
        // RestoreHP.
        GamePlayCtrl.Instance.Player.RestoreHP(GetHP());
    }
    
}
