using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes and the round's root, built in code in their shortest form (the editor's
/// scene files are not here; missing art is the engine stand-in's blank placeholder).
/// </summary>
public static class GameScenes
{
	public static readonly string[] BGMNames = { "MainMenu", "BattleNormal", "HugeWave", "Intro", "BossChaosSummon1", "BossChaosStyle1Part2", "BossChaosStyle2", "BossChaosStyle3", "BattleBossNormal" };

	public static void Register()
	{
		SceneManager.RegisterScene(0, "Logo", BuildLogo);
		SceneManager.RegisterScene(1, "Main", BuildMain);
	}

	/// <summary>Scene 0: the logo, its loading bar and tip.</summary>
	public static void BuildLogo()
	{
		SceneBuilder.Clear();
		SceneBuilder.Create<GameLogoInitRun>("GameLogoInitRun");
	}

	/// <summary>Scene 1: the main controllers, the UI canvas with every panel, the music and the camera.</summary>
	public static void BuildMain()
	{
		SceneBuilder.Clear();
		GameObject prefab = GamePlayPrefab.Build();
		foreach (Component c in prefab.GetComponentsInChildren<Component>(true))
		{
			if (c.GetType().Assembly == typeof(GamePlayCtrl).Assembly)
			{
				SceneBuilder.Skip.Add(c.GetType());
			}
		}
		SceneBuilder.Shared.Clear();

		SceneBuilder.Create<GameMainCtrl>("GameMainCtrl");
		GamePlayCtrl play = SceneBuilder.Create<GamePlayCtrl>("GamePlayCtrl", null, false);
		play.Dev = play.gameObject.AddComponent<DevCtrl>();
		play.Dev.DevMode = DevCtrl.EDevMode.NoDev;
		play.GamePlayPrefab = prefab;

		Camera cam = SceneBuilder.Create<Camera>("Main Camera");
		SceneBuilder.Add<CameraFilterCtrl>(cam.gameObject);
		(cam.GetComponent<CameraFilterCtrl>().FlashWhiteAsBossDead = cam.gameObject.AddComponent<CameraFilterPack_Drawing_Manga_FlashWhite>()).enabled = false; // EnemyBoss finds it on the camera

		GameBGMCtrl bgm = SceneBuilder.Create<GameBGMCtrl>("GameBGMCtrl", null, false);
		foreach (string name in BGMNames)
		{
			SceneBuilder.Create<AudioSource>(name, bgm.transform, false);
		}

		SceneBuilder.Create<PlayLimitMgr>("PlayLimitMgr");
		SceneBuilder.Create<ResolutionCtrl>("ResolutionCtrl");
		SceneBuilder.Create<PCManager>("PCManager");
		SceneBuilder.Create<ADUtil>("ADUtil");
		SceneBuilder.Create<GuardPlayerEquipment>("GuardPlayerEquipment");
		SceneBuilder.Create<PlayerInputCtrl>("PlayerInputCtrl");
		SceneBuilder.Create<GameInputCtrl>("GameInputCtrl");
		UICanvas canvas = SceneBuilder.Create<UICanvas>("UICanvas");
		foreach (int i in Enumerable.Range(1, 10)) // the mission page's ten buttons, each with its own score row
		{
			SceneBuilder.Shared.Remove(typeof(TwoStateItemCtrl));
			SceneBuilder.Create<UIMissionItem>("Mission" + i, canvas.PanelMissions.MissionBlockGrids);
		}
		BuildMenus(canvas);
		BuildRoundPanels(canvas);
		canvas.PanelGamePlay.MoneyStarDisp.Template.gameObject.AddComponent<RectTransform>().gameObject.SetActive(false); // the row each star gain copies
		// The scene holds every panel and popup closed; the Enter methods and their callers open them.
		foreach (Component popup in new Component[] { canvas.PowerPurchaseCtrl, canvas.GamePurchaseCtrl, canvas.TipAlert, canvas.RateC })
		{
			popup.gameObject.SetActive(false);
		}
		foreach (UIPanel panel in canvas.GetComponentsInChildren<UIPanel>(true))
		{
			panel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// What the menu panels hold beyond their fields: tab heads, the upgrade and research lists with
	/// their row templates, the option rows and the story steps.
	/// </summary>
	static void BuildMenus(UICanvas canvas)
	{
		string[] items = SkillItemMgr.GetAllSkillItem().Select(i => i.GetType().Name)
			.Concat(AbilityRelationMgr.GetAllFirstLvItem().Select(i => i.GetType().Name)).ToArray();
		string[] skills = items.Where(n => n.StartsWith("SI")).ToArray(), abilities = items.Where(n => n.StartsWith("AI")).ToArray();

		UIPanelUpgrade upgrade = canvas.PanelUpgrade;
		Tabs(upgrade.UpgradeTabTypeCtrl);
		SceneBuilder.Shared.Remove(typeof(TwoStateItemCtrl), out Component starRow); // each row its own level row
		UIUpgradeItem upgradeRow = Template<UIUpgradeItem>(upgrade.transform);
		SceneBuilder.Shared[typeof(TwoStateItemCtrl)] = starRow;
		// The abilities' list holds those that name an upgrade, as the scene lists its upgradable items.
		string[] upgradable = AbilityRelationMgr.GetAllFirstLvItem().Where(i => i.GetUpgradeDesc() != "").Select(i => i.GetType().Name).ToArray();
		foreach ((ScrollRect view, string[] names) in new[] { (upgrade.ScrollViewSkill, skills), (upgrade.ScrollViewAbilities, upgradable) })
		{
			UIUpgradeItemOrder order = SceneBuilder.Create<UIUpgradeItemOrder>("Items", view.transform, false);
			order.ItemNames = names;
			order.theItemTmplt = upgradeRow;
		}

		UIPanelUnlock unlock = canvas.PanelUnlock;
		Tabs(unlock.TabTypeCtrl);
		UIUnlockResearchItem researchRow = Template<UIUnlockResearchItem>(unlock.transform);
		Object.DestroyImmediate(unlock.SkillItemsOrder.gameObject); // the builder's one, shared by both fields
		unlock.SkillItemsOrder = ResearchList(unlock.ScrollViewSkill, skills, researchRow);
		unlock.AbilityItemsOrder = ResearchList(unlock.ScrollViewAbilities, abilities, researchRow);

		// Each level or star row shows an "off" look as its first child and an "on" look as its second.
		foreach (TwoStateItemCtrl row in canvas.GetComponentsInChildren<TwoStateItemCtrl>(true))
		{
			if (row.ItemTemplate.transform.childCount == 0)
			{
				new GameObject("Off").transform.SetParent(row.ItemTemplate.transform, false);
				new GameObject("On").transform.SetParent(row.ItemTemplate.transform, false);
				row.ItemTemplate.SetActive(false);
			}
		}
		// A mission's score rows hold four stars, the most it scores (3, and 1 more on mission 2).
		foreach (TwoStateItemCtrl row in canvas.PanelMissions.MissionBlockGrids.GetComponentsInChildren<TwoStateItemCtrl>(true).Append(canvas.PanelMissionComplete.MissionScoreStarCtrl))
		{
			row.SetInitItems(row.transform, 4);
		}

		// The options: a title, the language choice, four switches and the resolutions.
		Transform config = canvas.PanelConfig.transform;
		SceneBuilder.Create<LocalizeText>("Title", config).LocalizationKey = "panel_ability";
		UILanguageCtrl language = SceneBuilder.Create<UILanguageCtrl>("Language", config, false);
		language.OwnerPanel = canvas.PanelConfig;
		language.ScrollFocus = SceneBuilder.Create<UIScrollFocus>("Languages", language.transform);
		foreach (string lan in new[] { "Chinese", "English" })
		{
			SceneBuilder.Create<UIOptionUtil>(lan, language.ScrollFocus.ParentTrans, false).StrKey = lan;
		}
		UIOptionAreaCtrl languageRow = language.gameObject.AddComponent<UIOptionAreaCtrl>();
		languageRow.Btn = language.ScrollFocus.BtnNext;
		languageRow.SecondBtn = language.ScrollFocus.BtnPrev;
		OptionRow<ToggleBGMMute>(config);
		OptionRow<ToggleVibrate>(config);
		OptionRow<ToggleFullScreen>(config);
		OptionRow<ToggleDynamicJoystick>(config);
		UIResolutionOptions resolutions = SceneBuilder.Create<UIResolutionOptions>("Resolutions", config, false);
		resolutions.GLG = SceneBuilder.Create<GridLayoutGroup>("Grid", resolutions.transform);
		resolutions.SeqCtrl = SceneBuilder.Add<UISeqController>(resolutions.gameObject);
		resolutions.SeqCtrl.InitOnAwake = false; // filled on Start
		resolutions.ItemTemplate = Template<UIResolutionItem>(resolutions.transform);

		UIPanelStory story = canvas.PanelStory;
		story.BeginStorySteps.AddRange(Enumerable.Range(1, 4).Select(i => Step("story_begin_" + i)));
		story.NormalEndStorySteps.AddRange(Enumerable.Range(1, 3).Select(i => Step("story_normal_end_" + i)));
		story.HardEndStorySteps.AddRange(Enumerable.Range(1, 3).Select(i => Step("story_hard_end_" + i)));
	}

	/// <summary>
	/// The round's panels beyond their fields: the item heads of the reward choice, the endless
	/// choice and backpack, the slot-switch rows, three fate cards, and the game-over award buttons.
	/// </summary>
	static void BuildRoundPanels(UICanvas canvas)
	{
		UIPanelChooseItem choose = canvas.PanelChooseItem;
		choose.ItemHeads = Heads(choose.TabCtrl.transform, 3);
		UIPanelEndlessLevelComplete endless = canvas.PanelEndlessLevelComplete;
		endless.ChooseItems = Heads(endless.ItemChooseArea.transform, 2);
		endless.Backpack.GunItems = Heads(endless.Backpack.transform, 2);
		endless.Backpack.SkillItems = Heads(endless.Backpack.transform, 2);
		choose.PanelChooseItemGunSwitch.SlotItems = Heads(choose.PanelChooseItemGunSwitch.transform, 2);
		choose.PanelChooseItemSkillSwitch.SlotItems = Heads(choose.PanelChooseItemSkillSwitch.transform, 2);
		choose.PanelChooseItemGunSwitch.transform.SetParent(canvas.transform, false); // popups of both choices
		choose.PanelChooseItemSkillSwitch.transform.SetParent(canvas.transform, false);
		CardsCtrl cards = endless.Cards;
		cards.CardButtons = Enumerable.Range(0, 3).Select(i => SceneBuilder.Create<Button>("Card" + i, cards.ChooseArea.transform)).ToArray();
		SceneBuilder.Add<UISeqController>(cards.HotKeyDealer.gameObject);
		canvas.PanelGameOver.BtnMultiAward.AddComponent<Button>();
		canvas.PanelGameOver.BtnEndlessMultiAward.AddComponent<Button>();
		// Two skill buttons for each layout, and keys: "Pause" opens the pause panel, "Skill0"/"Skill1" use the skills.
		UIPanelGamePlay gamePlay = canvas.PanelGamePlay;
		gamePlay.SkillBtns = SkillButtons(gamePlay.PhoneDispThings.transform);
		gamePlay.TabletSkillBtns = SkillButtons(gamePlay.TabletDispThings.transform);
		UIHotKeyDealer keys = SceneBuilder.Create<UIHotKeyDealer>("HotKeys", gamePlay.transform);
		keys.HotKeyConfList = new[] { Key("Pause", gamePlay.OpenPausePanel), Key("Skill0", () => gamePlay.SkillBtns[0].UseSkill()), Key("Skill1", () => gamePlay.SkillBtns[1].UseSkill()) };
		// The endless quick start gives a gun and a skill; its toggle flips as an option row's does.
		UIEndlessQuickStartCtrl quick = canvas.PanelGuardSubMode.EndlessModeCtrl.QuickStartCtrl;
		quick.ItemClassNames = new[] { "WIShotGun", "SIAlugen" };
		quick.QuickToggle.gameObject.AddComponent<UIOptionAreaCtrl>().Tgl = quick.QuickToggle;
		SceneBuilder.Create<EndlessLockCtrl>("EndlessButton", canvas.PanelGuardSubMode.ModeSelect.transform).SeqController.InitOnAwake = false; // the mode list's endless entry (not navigable by keys here)
		// The tutorial tips, each a hidden child named after its tutorial.
		foreach ((string tip, string key) in new[] { ("OnInjured", "on_injured"), ("Mission2SelfProtection", "mission2_self_protection"), ("Mission2Led", "mission2_led") })
		{
			LocalizeText text = SceneBuilder.Create<LocalizeText>(tip, canvas.TutorialCtrl.transform);
			text.LocalizationKey = "tutorial_" + key;
			text.gameObject.SetActive(false);
		}
	}

	static SkillButton[] SkillButtons(Transform parent)
	{
		return Enumerable.Range(0, 2).Select(i =>
		{
			SkillButton b = SceneBuilder.Create<SkillButton>("SkillButton" + i, parent);
			b.SkillSlotIdx = i;
			return b;
		}).ToArray();
	}

	static UIHotKeyDealer.HotKeyConf Key(string button, UnityEngine.Events.UnityAction action)
	{
		UIHotKeyDealer.HotKeyConf key = new UIHotKeyDealer.HotKeyConf { ButtonName = button, HotKeyEvent = new UIHotKeyDealer.HotKeyConf.RunEvent() };
		key.HotKeyEvent.AddListener(action);
		return key;
	}

	static UIItem[] Heads(Transform parent, int count)
	{
		return Enumerable.Range(0, count).Select(i => SceneBuilder.Create<UIItem>("Item" + i, parent)).ToArray();
	}

	static UIUnlockResearchItemOrder ResearchList(ScrollRect view, string[] names, UIUnlockResearchItem row)
	{
		UIUnlockResearchItemOrder order = SceneBuilder.Create<UIUnlockResearchItemOrder>("Items", view.transform, false);
		order.ItemNames = names;
		order.theItemTmplt = row;
		order.SeqController = order.gameObject.AddComponent<UISeqController>();
		order.SeqController.InitOnAwake = false; // Reorder fills it
		return order;
	}

	static void Tabs(UITabCtrl tabs)
	{
		SceneBuilder.Create<UITabHead>("Skills", tabs.transform);
		SceneBuilder.Create<UITabHead>("Abilities", tabs.transform);
	}

	/// <summary>A list row's template: hidden, navigable once copied.</summary>
	static T Template<T>(Transform parent) where T : Component
	{
		T t = SceneBuilder.Create<T>("ItemTemplate", parent);
		t.gameObject.AddComponent<UISeqItem>();
		t.gameObject.SetActive(false);
		return t;
	}

	/// <summary>An option row: a switch and its toggle, confirmed from the keyboard by its UIOptionAreaCtrl.</summary>
	static void OptionRow<T>(Transform parent) where T : Component
	{
		T row = SceneBuilder.Create<T>(typeof(T).Name, parent);
		row.gameObject.AddComponent<UIOptionAreaCtrl>().Tgl = row.GetComponentInChildren<Toggle>();
	}

	static UIPanelStory.StoryStep Step(string key)
	{
		return new UIPanelStory.StoryStep { ImageName = key, TxtKey = key };
	}

	/// <summary>How many of a score row's stars show their "on" look.</summary>
	public static int Lit(TwoStateItemCtrl row)
	{
		return row.Items.Count(i => i.transform.GetChild(1).gameObject.activeSelf);
	}

	/// <summary>What the example prints after each press: the main state, the open panels, stars and the round.</summary>
	public static Dictionary<string, string> Status()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		GameMainCtrl main = Object.FindObjectOfType<GameMainCtrl>();
		s["scene"] = SceneManager.GetActiveScene().name;
		if (main == null)
		{
			return s;
		}
		s["state"] = main.MainState.ToString();
		UICanvas canvas = Object.FindObjectOfType<UICanvas>();
		if (canvas != null)
		{
			s["panels"] = string.Join(", ", canvas.GetComponentsInChildren<UIPanel>().Select(p => p.GetType().Name).Distinct());
			if (canvas.PanelMissionComplete.gameObject.activeInHierarchy)
			{
				s["score stars lit"] = Lit(canvas.PanelMissionComplete.MissionScoreStarCtrl).ToString();
			}
		}
		s["stars"] = GameGlobalData.StarAmount.ToString();
		s["language"] = JsonLocalization.GetUseLan();
		GamePlayCtrl play = Object.FindObjectOfType<GamePlayCtrl>();
		if (play != null && play.GamePlay != null && play.GamePlay.activeSelf)
		{
			string round = play.GamePlayMode.ToString();
			LevelCtrl level = null;
			if (play.GamePlayMode == GameDef.EGamePlayMode.Arcade && play.ArcadeLevelMode != null)
			{
				round += " level " + play.ArcadeLevelMode.LevelNumber + " stars " + play.ArcadeLevelMode.StarGotInRuntime;
				level = play.ArcadeLevelMode.CurrentLevelCtrl;
			}
			else if (play.GamePlayMode == GameDef.EGamePlayMode.Mission && play.MissionMode != null && play.MissionMode.CurrMission != null)
			{
				round += " mission " + MissionModeCtrl.ToGoMissionNumber + " stars " + play.MissionMode.CurrMission.StarGotInRuntime;
				level = play.MissionMode.CurrMission;
			}
			else if (play.GamePlayMode == GameDef.EGamePlayMode.Endless && play.EndlessLevelMode != null)
			{
				round += " level " + play.EndlessLevelMode.LevelNumber + " score " + play.EndlessLevelMode.ScoreGotInRuntime;
			}
			if (level != null)
			{
				round += " wave " + System.Math.Min(level.CurrentIdx + 1, level.Waves.Length) + "/" + level.Waves.Length;
			}
			s["round"] = round;
			if (play.Player != null)
			{
				s["player HP"] = play.Player.CurrentHP + "/" + play.Player.MaxHP;
			}
			if (play.EnemyParent != null)
			{
				s["enemies"] = play.EnemyParent.GetComponentsInChildren<Enemy>().Length.ToString();
			}
		}
		else
		{
			s["round"] = "none";
		}
		return s;
	}
}
