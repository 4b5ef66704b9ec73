using System;
using System.Reflection;
using DynamicLight2D;
using UnityEngine;

/// <summary>
/// GamePlayCtrl.GamePlayPrefab, the round's root: the mode controllers on the root, and below it the
/// parts ReloadPlayThings looks up, with the plainest data one round of each mode needs: one enemy
/// type for every level, one plain boss for every boss room, the rifle and its bullet. Templates the
/// round clones by name sit inactive below it; the enemy wraps are prefabs of their own.
/// </summary>
public static class GamePlayPrefab
{
	// Pick and reward confs for the arcade's levels (Hard has 18); endless levels past them use the last.
	public const int Levels = 18, Missions = 10;
	public static readonly string[] Bosses = { "Lizard", "WolfKing", "Millipede", "Punk", "Chaos" };

	public static GameObject Build()
	{
		GameObject root = EngineHost.CreatePrefab("GamePlayPrefab");
		Transform t = root.transform;
		root.AddComponent<ArcadeLevelModeCtrl>();
		root.AddComponent<MissionModeCtrl>();
		EndlessLevelModeCtrl endless = root.AddComponent<EndlessLevelModeCtrl>();
		endless.RuntimeExtra = new EndlessRuntimeExtra();
		EnemyWrapBase enemy = EnemyTemplates.Wrap<EnemyWrapBase, Enemy>(EnemyTemplates.EnemyName, 100, 1, EnemyTemplates.Velocity);

		// The player's light: bullets stop hitting past its radius; guns aim at ShootAtPoint (up).
		GameObject lightGo = EnemyTemplates.Child(t, "PlayerLightSector", Vector3.zero);
		lightGo.AddComponent<DynamicLight>().LightRadius = 20f;
		PlayerLightSector light = lightGo.AddComponent<PlayerLightSector>();
		SceneBuilder.Shared[typeof(PlayerLightSector)] = light;
		light.TheLight = lightGo.GetComponent<DynamicLight>();
		light.ShootAtPoint = EnemyTemplates.Child(lightGo.transform, "ShootAtPoint", new Vector3(0f, 5f, 0f)).transform;
		SceneBuilder.Fill(light, light, 0);

		EnemyRuntimeParent enemies = Part<EnemyRuntimeParent>(t, "EnemyRuntimeParent");
		enemies.NotCalculateParent = EnemyTemplates.Child(t, "NotCalculateParent", Vector3.zero).transform;
		EnemyTemplates.Child(t, "BulletRuntimeParent", Vector3.zero);
		Part<DeadBodyPool>(t, "DeadBodyPool");
		Part<FXCtrl>(t, "FXCtrl");
		Part<AutoAimDetectArea>(t, "AutoAimDetectArea").gameObject.AddComponent<CircleCollider2D>().radius = 3f;
		SceneBuilder.Add<BGMMgr>(EnemyTemplates.Child(t, "BGMMgr", Vector3.zero));
		SceneBuilder.Add<PlayerCenterLight>(EnemyTemplates.Child(t, "PlayerCenterLight", Vector3.zero));
		SoundEffectObjMgr sounds = SceneBuilder.Add<SoundEffectObjMgr>(EnemyTemplates.Child(t, "SoundEffectObjMgr", Vector3.zero));
		// Every sound name shares one controller, which plays (copies of) one source with a clip.
		AudioSource source = EnemyTemplates.Child(sounds.HitOnBodyFleshSE.transform, "Sound", Vector3.zero).AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("Sounds/blank");
		sounds.HitOnBodyFleshSE.Sounds = sounds.RifleSE.OtherShotSounds = new[] { source };

		// Pooled templates, found by name: the rifle's bullet and the hit particles of each skin.
		GamePlayObjMgr objs = Part<GamePlayObjMgr>(t, "GamePlayObjMgr");
		GameObject bullet = EnemyTemplates.Child(objs.transform, "RifleBullet", Vector3.zero);
		bullet.SetActive(false);
		bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
		bullet.AddComponent<Rigidbody2D>();
		bullet.AddComponent<Movement>();
		bullet.AddComponent<Bullet>();
		Transform fx = EnemyTemplates.Child(objs.transform, "ParticleOnHitPools", Vector3.zero).transform;
		foreach (string skin in Enum.GetNames(typeof(Enemy.ESkinType)))
		{
			GameObject p = EnemyTemplates.Child(fx, "Body" + skin + "OnHit", Vector3.zero);
			p.SetActive(false);
			p.AddComponent<ParticleSystem>();
			p.AddComponent<SimpleParticleItem>();
		}

		// The player with the starting rifle in every gun field of its package; the skills share
		// one other gun (they hide theirs), which shoots the same bullet.
		GameObject playerGo = EnemyTemplates.Child(t, "GuardPlayer", Vector3.zero);
		playerGo.AddComponent<CircleCollider2D>().radius = 0.5f;
		GuardPlayer player = SceneBuilder.Add<GuardPlayer>(playerGo);
		((Gun)SceneBuilder.Shared[typeof(Gun)]).BulletName = "RifleBullet";
		Gun rifle = EnemyTemplates.Child(playerGo.transform, "RifleGun", Vector3.zero).AddComponent<Gun>();
		rifle.BulletName = "RifleBullet";
		rifle.Att = 35;
		rifle.FiringInterval = 0.25f;
		rifle.CanAutoAim = true;
		rifle.GunFireType = Gun.EGunFireType.Fast; // automatic: the gun-fire ability needs it
		foreach (FieldInfo f in typeof(GuardPlayerGunPackage).GetFields())
		{
			if (f.FieldType == typeof(Gun))
			{
				f.SetValue(player.GunPackage, rifle);
			}
		}
		player.CurrGun = player.GunPackage.Slot0 = player.GunPackage.Slot1 = null;
		player.SkillPackage.Slot0 = player.SkillPackage.Slot1 = null; // skill slots start empty
		player.SkillPackage.ShadowGun.ShadowBotTpl.gameObject.SetActive(false);
		player.SkillPackage.ShadowGun.ShadowBotTpl.AutoAimArea.gameObject.SetActive(false); // off until StartAutoAim
		// One animator is shared by the led and the skill bullets: it knows their clips.
		player.Led.LedAnim.AnimDefList = Array.ConvertAll(new[] { "Normal", "Warning", "Alert", "Lauch", "Dead" },
			n => new Simple2DAnimation { Name = n, FrameSprites = new[] { Resources.Load<Sprite>("Sprites/blank") } });
		player.Led.LedAnim.SR = player.Led.LedAnim.SR ?? player.Led.LedAnim.gameObject.AddComponent<SpriteRenderer>();
		// Abilities wait, switched off, until an item puts them to use.
		foreach (Ability a in playerGo.GetComponentsInChildren<Ability>(true))
		{
			a.gameObject.SetActive(false);
		}
		// Endless extras (pusher, snake, chest...) all use the plain enemy.
		NotCalculateThingsCtrl extras = endless.NotCalculateThingCtrl = Part<NotCalculateThingsCtrl>(t, "NotCalculateThingsCtrl");
		extras.WallPusherTpl = extras.BonusSnakeTpl = extras.MandraTpl = extras.ProtectBarTpl = extras.ChestTpl = extras.SekiroTpl = enemy;
		SceneBuilder.Fill(extras, extras, 0);
		extras.ChestItemEffect.gameObject.SetActive(false);
		extras.PortalRuntime.gameObject.SetActive(false);
		extras.DefenseGun.SetActive(false);

		// One enemy type: every level (arcade, hard, endless) and the milk conf pick it.
		Part<EnemyTypeList>(t, "EnemyTypeList").Datas = new[]
		{
			new EnemyTypeList.EnemyRuntimeData { WrapGOName = enemy.name, HP = 100, TouchPlayerDuration = EnemyTemplates.Distance / (float)Math.Sqrt(EnemyTemplates.Velocity) },
		};
		WaveCategoryList waves = Part<WaveCategoryList>(t, "WaveCategoryList");
		waves.ComputerWaveCtrlTemplate = EnemyTemplates.ComputerWave();
		Transform tw = waves.transform;
		foreach (string dir in new[] { "ArcadeLevelPickConf", "ArcadeLevelPickConf_Hard" })
		{
			Transform d = EnemyTemplates.Child(tw, dir, Vector3.zero).transform;
			for (int i = 1; i <= Levels; i++)
			{
				Pick(d, "Level_" + i, enemy);
			}
		}
		Transform milk = EnemyTemplates.Child(tw, "MilkPickConf", Vector3.zero).transform;
		Pick(milk, "Normal", enemy);
		Pick(milk, "Hard", enemy);
		string[] guns = { "WIMachineGun", "WIShotGun" }, skills = { "SIFlashLight", "SISelfProtection" }, abilities = { "AIMaxHPLv1", "AICriticalLv1" };
		Rewards(EnemyTemplates.Child(tw, "ArcadeLevelRewardConf", Vector3.zero).transform, guns, skills, abilities);
		Rewards(EnemyTemplates.Child(tw, "ArcadeLevelRewardConf_Hard", Vector3.zero).transform, guns, skills, abilities);
		Transform tutorial = EnemyTemplates.Child(tw, "ArcadeTutorialLevels", Vector3.zero).transform;
		((TutorialFirstLevelWaveCtrl)EnemyTemplates.Wave<TutorialFirstLevelWaveCtrl>(tutorial, "1_1", enemy, 1, 1)).NeedCheckStoryFinish = true; // the begin story first
		EnemyTemplates.Wave<TutorialWaveCtrl>(tutorial, "2_1", enemy, 2, 1);
		EnemyTemplates.Wave<TutorialWaveCtrl>(tutorial, "3_1", enemy, 2, 2);
		Transform bossWaves = EnemyTemplates.Child(tw, "BossWaves", Vector3.zero).transform;
		// Each boss's wrap is named as the round's stats read its kills (Boss001_wrap_Lizard...).
		for (int i = 0; i < Bosses.Length; i++)
		{
			EnemyTemplates.Wave<WaveCtrl>(bossWaves, "Boss_" + Bosses[i], EnemyTemplates.Wrap<EnemyWrapBoss, EnemyBoss>("Boss00" + (i + 1) + "_wrap_" + Bosses[i], 1000, 5, 0.04f), 1);
		}
		// One plain wave for each wave kind a fate card sets for the next endless level.
		Transform cardWaves = EnemyTemplates.Child(tw, "EndlessWaves", Vector3.zero).transform;
		foreach (string kind in new[] { "Jumper", "Mothers", "Racing", "Smoke", "Underground", "WormDisaster" })
		{
			EnemyTemplates.Wave<WaveCtrl>(cardWaves, "Wave_" + kind, enemy, 2);
		}

		// Missions: a config and two waves each, the second a little bigger.
		Transform missions = Part<MissionWaveList>(t, "MissionWaveList").transform;
		for (int i = 1; i <= Missions; i++)
		{
			Transform m = EnemyTemplates.Child(missions, "missions_" + i, Vector3.zero).transform;
			m.gameObject.AddComponent<MissionConfig>().Award = i;
			EnemyTemplates.Wave<WaveCtrl>(m, "Wave1", enemy, 1, 1);
			EnemyTemplates.Wave<WaveCtrl>(m, "Wave2", enemy, 2, 1 + i / 3);
		}
		// An endless choice shows two and leaves out what is equipped: with both slots full, four guns
		// and five skills (four in Flare mode, which leaves out the flashlight) still fill it. Endless
		// names ability families.
		Rewards(Part<EndlessLevelConfs>(t, "EndlessLevelConfs").transform,
			new[] { "WIMachineGun", "WIShotGun", "WISniperGun", "WIFlameGun" },
			new[] { "SIFlashLight", "SISelfProtection", "SIAlugen", "SIFastShooting", "SIDoubleGun" },
			new[] { "MaxHP", "Critical" });
		return root;
	}

	/// <summary>A child holding a new T, shared with the fields the builder fills later.</summary>
	static T Part<T>(Transform parent, string name) where T : Component
	{
		T c = EnemyTemplates.Child(parent, name, Vector3.zero).AddComponent<T>();
		SceneBuilder.Shared[typeof(T)] = c;
		return c;
	}

	static void Pick(Transform dir, string name, EnemyWrapBase enemy)
	{
		Part<ArcadeLevelPickConf>(dir, name).EnemyPool = new[] { new ArcadeLevelPickConf.EnemyPickRow { EnemyWrap = enemy } };
	}

	/// <summary>Level_1..Level_N reward confs offering these guns, skills and abilities.</summary>
	static void Rewards(Transform dir, string[] guns, string[] skills, string[] abilities)
	{
		for (int i = 1; i <= Levels; i++)
		{
			ArcadeLevelRewardConf c = Part<ArcadeLevelRewardConf>(dir, "Level_" + i);
			c.Guns = Rows(guns);
			c.Skills = Rows(skills);
			c.Abilities = Rows(abilities);
		}
	}

	static ArcadeLevelRewardConf.ItemRewardConf[] Rows(params string[] names)
	{
		return Array.ConvertAll(names, n => new ArcadeLevelRewardConf.ItemRewardConf { ItemClassName = n });
	}
}
