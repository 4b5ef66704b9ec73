using System;
using UnityEngine;
using Xunit;

/// <summary>Job 7: skill buttons start skills, which then cool down; a fate card can forbid them for a level.</summary>
public class SkillTests
{
	[Fact]
	public void ASkillButtonRunsItsSkillThenShowsTheCooldownUntilItIsReady()
	{
		Round.Arcade();
		new SIAlugen().RunEffect(); // the skill as the item choice gives it
		World.Run(0.1f);
		SkillButton button = UICanvas.Instance.PanelGamePlay.SkillBtns[0];
		SkillButton empty = UICanvas.Instance.PanelGamePlay.SkillBtns[1];
		Skill alugen = Round.Play.Player.SkillPackage.Alugen;
		Assert.Same(alugen, button.GetSkill());
		Assert.True(button.UIButton.interactable);
		Assert.False(empty.UIButton.interactable);
		Assert.False(empty.SkillImage.gameObject.activeSelf);

		World.Press("SkillButton.UseSkill");
		Assert.Equal(Skill.EState.Running, alugen.State);
		World.Run(0.2f);
		Assert.Equal(Skill.EState.CD, alugen.State);
		Assert.False(button.UIButton.interactable);
		Assert.Equal("5", button.CDCountDown.text);
		float ready = alugen.GetNextCDOKTime();
		Assert.Throws<ArgumentException>(() => World.Press("SkillButton.UseSkill")); // its button is disabled
		World.Press("key Skill0"); // the key reaches the skill, which holds its cooldown
		Assert.Equal(Skill.EState.CD, alugen.State);
		Assert.Equal(ready, alugen.GetNextCDOKTime());
		World.Run(3f);
		Assert.Equal("2", button.CDCountDown.text);

		World.Run(2f);
		Assert.Equal(Skill.EState.Idle, alugen.State);
		Assert.True(button.UIButton.interactable);
		Assert.False(button.CDCountDown.gameObject.activeSelf);
		Round.NoExceptions();
	}

	/// <summary>Each upgrade level past the first cuts a second; the Thug cuts 45 %.</summary>
	[Theory]
	[InlineData(3, 1, 4f)]
	[InlineData(4, 0, 2.75f)]
	public void UpgradesAndTheThugShortenTheCooldown(int charactor, int upgrades, float cooldown)
	{
		Round.Menu(200);
		for (int i = 0; i < upgrades; i++)
		{
			new SIAlugen().Upgrade();
		}
		World.Press("UICanvas.EnterGuardSubModePanel true");
		World.Press("UIArcadeModeOptionCtrl.SetCharactor " + charactor);
		World.Press("UIArcadeModeOptionCtrl.StartArcade");
		World.Run(0.1f);
		new SIAlugen().RunEffect();
		Skill alugen = Round.Play.Player.SkillPackage.Alugen;
		alugen.UseSkill();
		World.Run(0.2f);
		Assert.Equal(cooldown, alugen.GetNextCDOKTime() - Time.time + 0.1f, 2);
		World.Run(cooldown);
		Assert.Equal(Skill.EState.Idle, alugen.State);
	}

	[Fact]
	public void TheSkillBanCardForbidsSkillsForTheNextLevelOnly()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		new SIAlugen().RunEffect();
		Round.ClearLevel();
		new CISkillForbbiden().RunEffect(); // the card, confirmed
		World.Press("UIPanelEndlessLevelComplete.ChooseCategory 0");
		World.Press("UIPanelEndlessLevelComplete.ChooseItem 0");
		Assert.Equal(2, (int)mode.LevelNumber);

		GuardPlayer player = Round.Play.Player;
		Assert.True(player.IsSkillForbidden);
		Assert.True(UICanvas.Instance.PanelGamePlay.SkillForbiddenUI.activeSelf);
		World.Press("SkillButton.UseSkill");
		Assert.Equal(Skill.EState.Idle, player.SkillPackage.Alugen.State);
		player.CheckAndCancelSkillForbidden(); // as an energy ball's death asks: the card's ban holds
		Assert.True(player.IsSkillForbidden);

		mode.CurrentLevelFinishDo(); // the level's end lifts the ban
		Assert.False(player.IsSkillForbidden);
		Assert.False(UICanvas.Instance.PanelGamePlay.SkillForbiddenUI.activeSelf);
		World.Press("SkillButton.UseSkill");
		Assert.Equal(Skill.EState.Running, player.SkillPackage.Alugen.State);
		Round.NoExceptions();
	}

	/// <summary>The shadow gun's copy: its bot faces the aim, a shotgun copy shoots from the copy, and the bot's aim area takes the enemy nearest the bot.</summary>
	[Fact]
	public void TheShadowGunCopyFacesTheAimShootsFromItselfAndAimsAtTheEnemyNearestIt()
	{
		Round.Arcade();
		GuardPlayer player = Round.Play.Player;
		GameObject shotgunGo = new GameObject("ShotGun"); // a shotgun with two sub-guns, as the scene has none
		shotgunGo.SetActive(false);
		ShotGun shotgun = shotgunGo.AddComponent<ShotGun>();
		shotgun.BulletName = "RifleBullet";
		shotgun.SubGuns = new[] { new GameObject("Sub0").AddComponent<Gun>(), new GameObject("Sub1").AddComponent<Gun>() };
		shotgun.SubGuns[0].transform.SetParent(shotgunGo.transform, false);
		shotgun.SubGuns[1].transform.SetParent(shotgunGo.transform, false);
		shotgunGo.transform.SetParent(player.transform, false);
		player.GunPackage.ShotGun = shotgun;
		new WIShotGun().RunEffect();
		Assert.Same(shotgun, player.CurrGun);
		World.Press("PlayerInputCtrl.Rotate -90"); // the aim to the right
		new SIShadowGun().RunEffect();
		World.Run(0.1f);
		World.Press("SkillButton.UseSkill");
		SkillShadowGun skill = player.SkillPackage.ShadowGun;
		Assert.Equal(Skill.EState.Running, skill.State);
		Transform copy = skill.CopyGun.transform.parent;
		Assert.Equal(1f, copy.GetComponentInChildren<ShadowBot>().transform.up.x, 2);
		Assert.All(skill.CopyGun.GetComponent<ShotGun>().SubGuns, g => Assert.Same(copy, g.BulletLauchStartPointTrans));

		ShadowBot bot = new GameObject("ShadowBot").AddComponent<ShadowBot>();
		bot.transform.position = new Vector3(4f, 0f, 0f);
		bot.CopyGun = skill.CopyGun;
		ShadowBotAutoAimArea area = new GameObject("AutoAimArea").AddComponent<ShadowBotAutoAimArea>();
		area.gameObject.AddComponent<CircleCollider2D>().radius = 6f;
		area.transform.SetParent(bot.transform, false);
		area.Owner = bot;
		GameObject nearOrigin = new GameObject("NearOrigin"), nearBot = new GameObject("NearBot");
		nearOrigin.transform.position = new Vector3(-1f, 0f, 0f);
		nearBot.transform.position = new Vector3(5f, 0f, 0f);
		foreach (GameObject part in new[] { nearOrigin, nearBot })
		{
			part.AddComponent<CircleCollider2D>();
			part.AddComponent<EnemyBodyPart>();
		}
		World.Run(0.2f);
		Assert.Same(nearBot.transform, skill.CopyGun.ShootTarget);
		Round.NoExceptions();
	}
}
