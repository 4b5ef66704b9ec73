/*
 * Positive card carrying an extra score rate of 20 or 30 percent. A coin flip picks the rate the
 * first time it is read, and RunEffect writes it into the endless mode.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIEXScoreRate : CardItem
{
    private int _exRate;

    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_ex_score";
    }

    public override String GetDescribe()
    {
        return "ci_ex_score";
    }

    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/EXScoreRate";
    }

    public override String GetExplanation()
    {
        return "+" + GetEXScoreRate() + "%";
    }

    public void SetEXScoreRate(int rate)
    {
        _exRate = rate;
    }

    public override void Reroll()
    {
        if (RandomUtil.RandomBool())
        {
            SetEXScoreRate(30);
        }
        else
        {
            SetEXScoreRate(20);
        }
    }

    public int GetEXScoreRate()
    {
        // Zero means the rate has not been rolled yet. Both possible rolls are non-zero, so the
        // roll happens once unless SetEXScoreRate(0) resets it.
        if (_exRate == 0) {
            Reroll();
        }
        return _exRate;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            // This overwrites any earlier extra rate instead of adding to it. The glass heart and
            // reverse aim cards write the same field.
            GamePlayCtrl.Instance.EndlessLevelMode.EXScoreRate = GetEXScoreRate();
        }
    }
}
