using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Job 17: keys through the input stand-in, aim, fire and the fire buttons of both gun slots.</summary>
public class ControlsTests
{
	[Fact]
	public void KeysPauseAndUseASkillAndAimTurnsTheLight()
	{
		Round.Arcade();
		new SIAlugen().RunEffect();
		World.Run(0.1f);
		Player keys = ReInput.players.GetPlayer(0);

		keys.Press("Skill0");
		EngineHost.Step();
		Assert.Equal(Skill.EState.Running, Round.Play.Player.SkillPackage.Alugen.State);

		Vector3 aim = Round.Play.LightSector.ShootAtPoint.position;
		World.Press("PlayerInputCtrl.Rotate 90");
		Assert.Equal(90f, Round.Play.LightSector.transform.eulerAngles.z, 2);
		Assert.NotEqual(aim, Round.Play.LightSector.ShootAtPoint.position);

		UIHotKeyDealer dealer = UICanvas.Instance.PanelGamePlay.GetComponentInChildren<UIHotKeyDealer>();
		dealer.IsHotKeyUsable = false; // as a panel over the keys sets it
		keys.Press("Pause");
		EngineHost.Step();
		Assert.False(Round.Open(UICanvas.Instance.PanelPause));
		dealer.IsHotKeyUsable = true;
		World.Press("key Pause"); // as the example's "key" line presses it
		Assert.True(Round.Open(UICanvas.Instance.PanelPause));
		EngineHost.Step();
		keys.Press("Pause"); // opening it again is harmless: one stop vote
		EngineHost.Step();
		World.Press("UIPanelPause.ClosePanel");
		Assert.True(Round.Play.RealPlayCtrlAble);
		Round.NoExceptions();
	}

	[Fact]
	public void ASlotsFireButtonTakesItsGunAndFiringStopsOnlyWhenNoSlotIsHeld()
	{
		Round.Arcade();
		GuardPlayer player = Round.Play.Player;
		World.Press("PlayerInputCtrl.FireGunSlotRuntime 1");
		Assert.Equal(GuardPlayer.EState.Idle, player.State);

		new WIMachineGun().RunEffect();
		World.Press("PlayerInputCtrl.SwitchGun");
		Assert.Equal(0, player.GunPackage.GetUseSlot());
		World.Press("PlayerInputCtrl.FireGunSlotRuntime 1");
		Assert.Equal(GuardPlayer.EState.Shooting, player.State);
		Assert.Equal(1, player.GunPackage.GetUseSlot());
		Assert.True(player.InputFireSlot1Firing);

		World.Press("PlayerInputCtrl.CheckAndStop 0");
		Assert.Equal(GuardPlayer.EState.Shooting, player.State);
		World.Press("PlayerInputCtrl.CheckAndStop 1");
		Assert.Equal(GuardPlayer.EState.Idle, player.State);
		Assert.False(player.InputFireSlot1Firing);
	}

	/// <summary>A long-press button counts a held pointer's entry as a press, but not a bare hover.</summary>
	[Fact]
	public void ALongPressStartsOnAHeldPointerNotOnAHover()
	{
		World.Fresh();
		LongPressEventTrigger trigger = new GameObject("Hold").AddComponent<LongPressEventTrigger>();
		int starts = 0;
		trigger.OnLongPressStart.AddListener(() => starts++);
		trigger.OnPointerEnter(new PointerEventData());
		World.Run(0.1f);
		Assert.Equal(0, starts);
		trigger.OnPointerEnter(new PointerEventData { eligibleForClick = true });
		World.Run(0.1f);
		Assert.Equal(1, starts);
	}

	/// <summary>A key-navigated list that starts on a set item, with no first-item focus on wake, highlights that item.</summary>
	[Fact]
	public void AListStartingOnASetItemHighlightsIt()
	{
		World.Fresh();
		UISeqController list = null;
		EngineHost.Build(() =>
		{
			List<UISeqItem> items = new List<UISeqItem>();
			for (int i = 0; i < 3; i++)
			{
				UISeqItem item = new GameObject("Item" + i).AddComponent<UISeqItem>();
				item.HoverGO = new GameObject("Hover");
				items.Add(item);
			}
			list = new GameObject("List").AddComponent<UISeqController>();
			list.ItemList = items;
			list.InitOnAwake = false;
			list.StartIdx = 1;
		});
		Assert.True(list.ItemList[1].HoverGO.activeSelf);
		Assert.False(list.ItemList[0].HoverGO.activeSelf);
		Assert.False(list.ItemList[2].HoverGO.activeSelf);
	}
}
