/*
 * Runs the card draw shown after endless levels. CheckAndShowCards first decides whether a card is
 * due and then opens the choose area. Picking a button scales it up, draws a card by category and
 * weight, and shows that card's icon and text. The OK button appears 0.6 unscaled seconds later,
 * and ConfirmCurrent applies the card and closes the panel. While enabled, the panel pauses the
 * level-complete panel's category chooser; on disable it refreshes that panel's backpack and
 * resumes the chooser. _usingCardItem carries the drawn card from the tween callback to OpenCard
 * and ConfirmCurrent.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CardsCtrl : UIPanel
{
    #region logic
    /// <summary>
    /// Pairs one card item with its weight inside a series; a weight only counts relative to the
    /// other weights kept in the same list.
    /// </summary>
    public class CardPropDefine
    {
        public CardItem theItem;
        public int Weight;
    }



    /// <summary>
    /// Set in OpenCardAnim's tween callback, then read by OpenCard for display and by
    /// ConfirmCurrent to apply the effect.
    /// </summary>
    private CardItem _usingCardItem;

    #endregion
    #region UI
    public GameObject ChooseArea;
    public GameObject ShowArea;

    public Button[] CardButtons;

    public Image CardIcon;
    public Text CardDesc;
    public GameObject BtnOK;

    /// <summary>
    /// Its hotkeys and its UISeqController are switched off during the reveal and switched back on
    /// each time the panel is enabled.
    /// </summary>
    public UIHotKeyDealer HotKeyDealer;

    #endregion
    #region private funcs
    protected override void OnDisable()
    {
        base.OnDisable();
        // Runs after the panel closes, so the backpack is redrawn following any effect
        // ConfirmCurrent applied; then the chooser paused in OnEnable is resumed.
        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.Backpack.RefreshBackpack();
        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.ResumeCategoryChooseSeqCtrl();
    }

    protected override void OnEnable()
    {
        // Pauses the level-complete panel's category chooser for as long as this panel is open;
        // OnDisable undoes it.
        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopCategoryChooseSeqCtrl();
        // Re-enables the input that OpenCardAnim turned off, so each new opening starts with
        // hotkeys live.
        HotKeyDealer.IsHotKeyUsable = true;
        HotKeyDealer.GetComponent<UISeqController>().Usable = true;
        base.OnEnable();
    }
    #endregion
    public void CheckAndShowCards()
    {
        // ShouldShowCard also records the current level when it answers yes, so calling this is
        // what uses up a card opportunity.
        if (!ShouldShowCard())
        {
            return;
        }
        this.gameObject.SetActive(true);
        // Resets every button to clickable at 0.8 scale, undoing the full scale OpenCardAnim left
        // on the last chosen button.
        for (int i = 0; i < CardButtons.Length; i++)
        {
            CardButtons[i].interactable = true;
            CardButtons[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        ChooseArea.SetActive(true);
        ShowArea.SetActive(false);
    }
    public void OpenCardAnim(int btnIdx)
    {
        // Input and all buttons are locked first, so a second card cannot be picked while the 0.6
        // s tween runs.
        HotKeyDealer.IsHotKeyUsable = false;
        HotKeyDealer.GetComponent<UISeqController>().Usable = false;
        for (int i = 0; i < CardButtons.Length; i++)
        {
            CardButtons[i].interactable = false;
        }
        // SetUpdate(true) runs the tween on unscaled time, so it still finishes if Time.timeScale
        // is 0. The card is drawn only once the scale-up completes.
        CardButtons[btnIdx].transform.DOScale(1f, 0.6f).SetUpdate(true).OnComplete(()=> {
            _usingCardItem = GetCardItem();
            OpenCard();
        });
    }
    public void OpenCard()
    {
        ChooseArea.SetActive(false);
        ShowArea.SetActive(true);

        CardIcon.sprite =  Resources.Load<Sprite>(_usingCardItem.GetIconPath());
        CardDesc.text = _usingCardItem.GetLocalizedDescribeWithExplanation();

        BtnOK.SetActive(false);
        // Uses unscaled time like the tween, so the delay also holds while the game is paused;
        // Update reveals OK once this time is reached.
        _nextShowOKBtnTime = Time.unscaledTime + 0.6f;
    }

    /// <summary>
    /// -1 means no OK button is pending; a positive value is the unscaled time at which to reveal
    /// it.
    /// </summary>
    float _nextShowOKBtnTime = -1f;
    private void Update()
    {
        if(_nextShowOKBtnTime > 0f && Time.unscaledTime >= _nextShowOKBtnTime)
        {
            // Cleared before showing so the button is revealed once per card rather than every
            // frame.
            _nextShowOKBtnTime = -1f;
            ShowBtnOK();
        }
    }
    public void ShowBtnOK()
    {
        BtnOK.SetActive(true);
    }

    public void ConfirmCurrent()
    {
        _usingCardItem.RunEffect();
        // Closing the panel triggers OnDisable, which refreshes the backpack after the effect has
        // run.
        ClosePanel();
    }

    public bool ShouldShowCard()
    {
        // delta counts levels since the last card. For example, LevelNumber 7 with
        // LastShowCardLevel 4 gives delta 3, which shows a card when the roll is below 50.
        int delta = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber - MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LastShowCardLevel;
        Debug.Log("CardsCtrl ShouldShowCard delta = "+ delta);
        // A delta under 2 never shows a card. Thresholds on RandomIdx(100, false) are below 20 for
        // delta 2, below 50 for 3 and below 70 for 4; 5 or more always shows.
        if(delta>=2)
        {
            bool gotIt = false;
            if(delta==2)
            {
                if (RandomUtil.RandomIdx(100, false) < 20) {
                    gotIt = true;
                }
            }
            else if(delta == 3)
            {
                if (RandomUtil.RandomIdx(100, false) < 50) {
                    gotIt = true;
                }
            }
            else if(delta == 4)
            {
                if (RandomUtil.RandomIdx(100, false) < 70) {
                    gotIt = true;
                }
            }
            else if(delta >= 5)
            {
                gotIt = true;
            }

            if(gotIt)
            {
                // Recording the level brings delta back to 0, so at least two more levels must
                // pass before the next card can appear.
                MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LastShowCardLevel = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
            }
            return gotIt;
        }
        else
        {
            return false;
        }
    }
    public CardItem GetCardItem()
    {
        CardItem.ECategory targetCategory = CardItem.ECategory.Positive;
        // Category is chosen by thresholds: roll < positiveRate gives Positive, roll < 2 ×
        // positiveRate gives Neutral, anything else gives Negative. With 45, rolls 0–44 are
        // Positive, 45–89 Neutral and 90 up Negative. Once a bad card has been drawn the rate is
        // 50, and the negative branch then needs a roll of at least 100.
        int theRandomCategory = RandomUtil.RandomIdx(100, false);
        int positiveRate = 45;
        if(MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.HasGotBadCardThisTime)
        {
            positiveRate = 50;
        }
        if(theRandomCategory < positiveRate)
        {
            targetCategory = CardItem.ECategory.Positive;
        }
        else if(theRandomCategory < positiveRate *2)
        {
            targetCategory = CardItem.ECategory.Neutral;
        }
        else
        {
            targetCategory = CardItem.ECategory.Negative;
            // Setting this raises positiveRate to 50 on later draws for as long as the flag stays
            // set.
            MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.HasGotBadCardThisTime = true;
        }
        // The returned series is already filtered by ShouldPutIn, and every item in it has already
        // been rerolled.
        List<CardPropDefine> defines = GetCardsSeries(targetCategory);
        int[] weights = new int[defines.Count];
        for(int i=0;i< defines.Count;i++)
        {
            weights[i] = defines[i].Weight;
        }
        int selectedIdx = RandomUtil.RandomIdxUseWeight(weights);

        // The chosen item is rerolled once more right before it is returned, on top of the reroll
        // it got while its series was built.
        defines[selectedIdx].theItem.Reroll();
        return defines[selectedIdx].theItem;
    }

    /// <summary>
    /// Any category other than Positive or Neutral falls through to the negative series.
    /// </summary>
    public List<CardPropDefine> GetCardsSeries(CardItem.ECategory category)
    {
        if(category == CardItem.ECategory.Positive)
        {
            return GetPositiveSeries();
        }
        else if(category == CardItem.ECategory.Neutral)
        {
            return GetNeutralSeries();
        }
        else
        {
            return GetNegativeSeries();
        }
    }

    /// <summary>
    /// Builds fresh item instances on every call, so each draw works on new objects. When every
    /// item is kept the weights sum to 1120, and score addition holds 500 of that.
    /// </summary>
    public List<CardPropDefine> GetPositiveSeries()
    {
        List<CardPropDefine> propDefines = new List<CardPropDefine>();

        var addSkill = new CardPropDefine();
        addSkill.theItem = new CIAbility();
        addSkill.Weight = 80;
        propDefines.Add(addSkill);

        var addScore = new CardPropDefine();
        addScore.theItem = new CIAddScore();
        addScore.Weight = 500;
        propDefines.Add(addScore);

        var attUp = new CardPropDefine();
        attUp.theItem = new CIAttUp();
        attUp.Weight = 70;
        propDefines.Add(attUp);

        var doubleNoHurtScore = new CardPropDefine();
        doubleNoHurtScore.theItem = new CIDoubleNoDMGScore();
        doubleNoHurtScore.Weight = 100;
        propDefines.Add(doubleNoHurtScore);

        var exScoreRate = new CardPropDefine();
        exScoreRate.theItem = new CIEXScoreRate();
        exScoreRate.Weight = 100;
        propDefines.Add(exScoreRate);

        var gunLvPlus = new CardPropDefine();
        gunLvPlus.theItem = new CIGunLvPlus();
        gunLvPlus.Weight = 60;
        propDefines.Add(gunLvPlus);

        var lvBack = new CardPropDefine();
        lvBack.theItem = new CILevelBack();
        lvBack.Weight = 50;
        propDefines.Add(lvBack);

        var regenHP = new CardPropDefine();
        regenHP.theItem = new CIRegenHP();
        regenHP.Weight = 100;
        propDefines.Add(regenHP);

        var tempPower = new CardPropDefine();
        tempPower.theItem = new CIPowerUpTemp();
        tempPower.Weight = 60;
        propDefines.Add(tempPower);

        // Remove all unavailable items
        for (int i = propDefines.Count - 1; i >= 0; i--)
        {
            // Walks from the end so RemoveAt does not shift entries that are still to be visited.
            // Kept items are rerolled and dropped items are not.
            if (!propDefines[i].theItem.ShouldPutIn())
            {
                propDefines.RemoveAt(i);
            }
            else
            {
                propDefines[i].theItem.Reroll();
            }
        }
        return propDefines;
    }

    /// <summary>
    /// When every item is kept the weights sum to 710; each of the six wave cards holds 30 of that.
    /// </summary>
    public List<CardPropDefine> GetNeutralSeries()
    {
        List<CardPropDefine> propDefines = new List<CardPropDefine>();

        var moreGun = new CardPropDefine();
        moreGun.theItem = new CIGun();
        moreGun.Weight = 100;
        propDefines.Add(moreGun);

        var lessEnemy = new CardPropDefine();
        lessEnemy.theItem = new CILessEnemy();
        lessEnemy.Weight = 100;
        propDefines.Add(lessEnemy);

        var moreSkill = new CardPropDefine();
        moreSkill.theItem = new CISkill();
        moreSkill.Weight = 100;
        propDefines.Add(moreSkill);

        var reverseAim = new CardPropDefine();
        reverseAim.theItem = new CIReverseAim();
        reverseAim.Weight = 50;
        propDefines.Add(reverseAim);

        var moreChest = new CardPropDefine();
        moreChest.theItem = new CIMoreChest();
        moreChest.Weight = 100;
        propDefines.Add(moreChest);

        var glassHeart = new CardPropDefine();
        glassHeart.theItem = new CIGlassHeart();
        glassHeart.Weight = 80;
        propDefines.Add(glassHeart);

        var waveJumper = new CardPropDefine();
        waveJumper.theItem = new CIWaveJumper();
        waveJumper.Weight = 30;
        propDefines.Add(waveJumper);

        var waveWormDisaster = new CardPropDefine();
        waveWormDisaster.theItem = new CIWaveWormDisaster();
        waveWormDisaster.Weight = 30;
        propDefines.Add(waveWormDisaster);

        var waveMothers = new CardPropDefine();
        waveMothers.theItem = new CIWaveMothers();
        waveMothers.Weight = 30;
        propDefines.Add(waveMothers);

        var waveRacing = new CardPropDefine();
        waveRacing.theItem = new CIWaveRacing();
        waveRacing.Weight = 30;
        propDefines.Add(waveRacing);

        var waveSmoke = new CardPropDefine();
        waveSmoke.theItem = new CIWaveSmoke();
        waveSmoke.Weight = 30;
        propDefines.Add(waveSmoke);

        var waveUnderground = new CardPropDefine();
        waveUnderground.theItem = new CIWaveUnderground();
        waveUnderground.Weight = 30;
        propDefines.Add(waveUnderground);

        // Remove all unavailable items
        for (int i = propDefines.Count - 1; i >= 0; i--)
        {
            // Same backwards filter as the positive series: drop what ShouldPutIn rejects and
            // reroll the rest.
            if (!propDefines[i].theItem.ShouldPutIn())
            {
                propDefines.RemoveAt(i);
            }
            else
            {
                propDefines[i].theItem.Reroll();
            }
        }
        return propDefines;
    }

    /// <summary>
    /// All eight negative cards carry weight 100, so those that survive the filter share the weight
    /// evenly.
    /// </summary>
    public List<CardPropDefine> GetNegativeSeries()
    {
        List<CardPropDefine> propDefines = new List<CardPropDefine>();

        var extraStick = new CardPropDefine();
        extraStick.theItem = new CIExtraStick();
        extraStick.Weight = 100;
        propDefines.Add(extraStick);

        var levelNext = new CardPropDefine();
        levelNext.theItem = new CILevelNext();
        levelNext.Weight = 100;
        propDefines.Add(levelNext);

        var subGun = new CardPropDefine();
        subGun.theItem = new CILoseGun();
        subGun.Weight = 100;
        propDefines.Add(subGun);

        var subHP = new CardPropDefine();
        subHP.theItem = new CILoseHP();
        subHP.Weight = 100;
        propDefines.Add(subHP);

        var lessSkill = new CardPropDefine();
        lessSkill.theItem = new CILoseSkill();
        lessSkill.Weight = 100;
        propDefines.Add(lessSkill);

        var subMoreEnemy = new CardPropDefine();
        subMoreEnemy.theItem = new CIMoreEnemy();
        subMoreEnemy.Weight = 100;
        propDefines.Add(subMoreEnemy);

        var skillForb = new CardPropDefine();
        skillForb.theItem = new CISkillForbbiden();
        skillForb.Weight = 100;
        propDefines.Add(skillForb);

        var timespeeder = new CardPropDefine();
        timespeeder.theItem = new CITimeFaster();
        timespeeder.Weight = 100;
        propDefines.Add(timespeeder);

        // Remove all unavailable items
        for (int i = propDefines.Count - 1; i >= 0; i--)
        {
            // Same backwards filter as the other series: drop what ShouldPutIn rejects and reroll
            // the rest.
            if (!propDefines[i].theItem.ShouldPutIn())
            {
                propDefines.RemoveAt(i);
            }
            else
            {
                propDefines[i].theItem.Reroll();
            }
        }
        return propDefines;
    }
}
