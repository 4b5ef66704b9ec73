/*
 * In-game HUD panel. On Start it picks the phone or tablet layout and, for tablets, rebinds the
 * fire, switch, skill and forbidden-UI references to the tablet widgets, so that later refresh
 * calls act on the visible ones. Enabling the panel sets GamePlayCtrl.PlayCtrlAble and disabling
 * clears it. Losing focus or pausing the application opens the pause panel. Other code can ask for
 * a weapon and skill redraw by setting RefreshWeaponAndSkillNextUpdate, which Update handles once
 * per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelGamePlay : UIPanel
{
    public HPDisp HPArea;
    public UIMoneyStarDisp MoneyStarDisp;
    public UIOnDamageEffect OnDamageEffect;
    public UIOnCurseEffect OnCurseEffect;
    public FireButton FireBtn;
    public SwitchButton SwitchBtn;
    public SkillButton[] SkillBtns;
    public Text TxtSecInEditor;
    public GameObject SkillForbiddenUI;
    public UIPanelAbilityList AbilityList;
    public NoTouchGamePlayArea NoTouchArea;
    public GameObject TouchBtnArea;
    public Text LevelNumber;
    public GameObject BanmaGoLeft;
    public GameObject BanmaGoRight;

    public GameObject AttUpSkillGO;
    public Text AttUpLayerTxt;

    public GameObject PhoneDispThings;
    public GameObject TabletDispThings;
    public GameObject TabletSkillForbiddenUI;
    public RectTransform TabletTopLeft;
    public RectTransform TabletTopRight;
    public FireButton TabletFireBtn;
    public SwitchButton TabletSwitchBtn;
    public SkillButton[] TabletSkillBtns;
    public GameObject[] FloatJoysticks;
    public GameObject[] FixedJoysticks;
    public GameObject PCControlTips;
    protected float _enableTime;
    private bool _isPaused =false;

    /// <summary>
    /// Consumed by the next Update, so setting it several times within one frame still gives a
    /// single refresh.
    /// </summary>
    public bool RefreshWeaponAndSkillNextUpdate = false;

    /// <summary>
    /// Losing focus opens the pause panel, the same as OnApplicationPause does.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if(!hasFocus)
        {
            OpenPausePanel();
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus==true)
        {
            OpenPausePanel();
        }
    }

    public void SetIsPaused(bool isPaused)
    {
        _isPaused = isPaused;
    }

    protected void Update()
    {
        if (RefreshWeaponAndSkillNextUpdate)
        {
            RefreshWeaponAndSkillNextUpdate = false;
            RefreshFireAndSwitch();
            RefreshSkills();
        }
    }

    protected void Start()
    {
        // Polls every 0.2 s and closes the loading panel once this panel is active in the
        // hierarchy.
        InvokeRepeating("CheckAndCloseLoadingPanel", 0f, 0.2f);

        if (UITabletDispCtrl.IsTablet())
        {
            Debug.Log("Tablet Game Play Panel!!!");
            PhoneDispThings.SetActive(false);
            TabletDispThings.SetActive(true);
            // The fields are reassigned before RefreshPanel runs, so that call and later ones such
            // as DoSkillForbidden act on the tablet widgets.
            SkillForbiddenUI = TabletSkillForbiddenUI;
            FireBtn = TabletFireBtn;
            SwitchBtn = TabletSwitchBtn;
            SkillBtns = TabletSkillBtns;

            if (UITabletDispCtrl.IsSquareTablet())
            {
                // Square tablets shrink both top corner groups to 80% and place them 180 units
                // left and right of the anchor at height 112.
                TabletTopLeft.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                TabletTopRight.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                TabletTopLeft.anchoredPosition = new Vector3(-180, 112, 0);
                TabletTopRight.anchoredPosition = new Vector3(180, 112, 0);
            }

            RefreshPanel();

            CheckAndShowDynamicJoysticks();
        }

        // Called by hand, so the enable steps run twice on the first activation.
        OnEnable();
    }

    /// <summary>
    /// During GIF recording the HP display and both banma objects are hidden; nothing in this
    /// method shows them again.
    /// </summary>
    protected override void OnEnable()
    {
        TouchBtnArea.SetActive(true);
        NoTouchArea.gameObject.SetActive(false);
        if (UICanvas.Instance.IsGifRedord)
        {
            HPArea.gameObject.SetActive(false);
            BanmaGoLeft.SetActive(false);
            BanmaGoRight.SetActive(false);
        }
        base.OnEnable();
        // The seconds-since-enable counter, updated every 0.2 s, is shown only when running in the
        // Windows editor.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            _enableTime = Time.time;
            TxtSecInEditor.gameObject.SetActive(true);
            InvokeRepeating("UpdateTxtSec", 0f, 0.2f);
        }
        else
        {
            TxtSecInEditor.gameObject.SetActive(false);
        }
        GamePlayCtrl.Instance.PlayCtrlAble = true;

        RefreshLevelNumber();

        CheckAndShowDynamicJoysticks();

        RefreshAttUpLayer();

        PCControlTips.SetActive(false);
        // The PC control tips show only while PlayTimes is 12 or less.
        int playTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);
        if (playTimes <= 12)
        {
            PCControlTips.SetActive(true);
        }
    }

    protected void CheckAndCloseLoadingPanel()
    {
        if (gameObject.activeInHierarchy && UICanvas.Instance.LoadingPanel.gameObject.activeInHierarchy)
        {
            UICanvas.Instance.LoadingPanel.ClosePanel();
        }
    }

    public void RefreshLevelNumber()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
        {
            LevelNumber.text = "" + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber;
        }
        else if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            LevelNumber.text = "" + GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // The null check lets the panel be disabled while GamePlayCtrl.Instance is null.
        if (GamePlayCtrl.Instance != null)
        {
            GamePlayCtrl.Instance.PlayCtrlAble = false;
        }
    }

    public void UpdateTxtSec()
    {
        TxtSecInEditor.text = "" + (Time.time - _enableTime);
    }


    /// <summary>
    /// Redraws the HP, the money to collect, the skill icons, fire and switch, the skill-forbidden
    /// state and the ability list. The skill loop here matches RefreshSkills.
    /// </summary>
    public override void RefreshPanel()
    {
        base.RefreshPanel();

        RefreshHPOnDamage();
        MoneyStarDisp.RefreshMoneyToGet();
        for (int i = 0; i < SkillBtns.Length; ++i)
        {
            SkillBtns[i].RefreshIcon();
        }
        RefreshFireAndSwitch();
        GamePlayCtrl.Instance.Player.CheckAndCancelSkillForbidden();
        AbilityList.RefreshAll();
    }

    public void RefreshHPOnDamage()
    {
        HPArea.Refresh();
    }

    public void RefreshHPAsGameStart()
    {
        HPArea.RefreshOnGameStart();
    }

    public void RefreshFireAndSwitch()
    {
        FireBtn.RefreshButton();
        SwitchBtn.RefreshButton();
    }

    public void RefreshSkills()
    {
        for (int i = 0; i < SkillBtns.Length; ++i)
        {
            SkillBtns[i].RefreshIcon();
        }
    }

    public void OpenPausePanel()
    {
        UICanvas.Instance.PanelPause.OpenPanel();
    }

    public void DoSkillForbidden()
    {
        SkillForbiddenUI.gameObject.SetActive(true);
    }

    public void CancelSkillForbidden()
    {
        SkillForbiddenUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds one stop vote and turns off control on every joystick under this panel, then stops
    /// firing. GetComponentsInChildren with no argument skips inactive objects, so joysticks in a
    /// hidden layout keep their state. Each call should be paired with ResumeAllJoyStick, which
    /// removes one vote.
    /// </summary>
    public void StopAllJoyStick()
    {
        GamePlayCtrl.Instance.AddVoteStopCtrl();
        Joystick[] allJoystick = GetComponentsInChildren<Joystick>();
        if (allJoystick != null)
        {
            for (int i = 0; i < allJoystick.Length; ++i)
            {
                allJoystick[i].IsCtrlAble = false;
            }
        }
        GamePlayCtrl.Instance.Player.StopFire();

    }

    public void ResumeAllJoyStick()
    {
        GamePlayCtrl.Instance.RemoveVoteStopCtrl();
        Joystick[] allJoystick = GetComponentsInChildren<Joystick>();
        if (allJoystick != null)
        {
            for (int i = 0; i < allJoystick.Length; ++i)
            {
                allJoystick[i].IsCtrlAble = true;
            }
        }
    }

    /// <summary>
    /// Exactly one joystick set ends up active: the floating ones when the dynamic-joystick setting
    /// is on, the fixed ones otherwise.
    /// </summary>
    public void CheckAndShowDynamicJoysticks()
    {
        if (ToggleDynamicJoystick.IsUsingDynamicJoystick())
        {
            for (int i = 0; i < FloatJoysticks.Length; i++)
            {
                FloatJoysticks[i].SetActive(true);
            }
            for (int i = 0; i < FixedJoysticks.Length; i++)
            {
                FixedJoysticks[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < FloatJoysticks.Length; i++)
            {
                FloatJoysticks[i].SetActive(false);
            }
            for (int i = 0; i < FixedJoysticks.Length; i++)
            {
                FixedJoysticks[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The attack-up indicator is hidden at zero layers; otherwise it shows the layer count, such
    /// as "x 3".
    /// </summary>
    public void RefreshAttUpLayer()
    {
        if (GamePlayCtrl.Instance.Player.SkillPackage.AttUp.LayerCnt == 0)
        {
            AttUpSkillGO.SetActive(false);
        }
        else
        {
            AttUpSkillGO.SetActive(true);
            AttUpLayerTxt.text = "x " + GamePlayCtrl.Instance.Player.SkillPackage.AttUp.LayerCnt;
        }
    }
}
