/*
 * Builds the catalog of skill items as a new list on every call, creating fresh instances in a
 * fixed order. When onlyUnlocked is set, each item is kept only if its HasUnlocked returns true,
 * so the result may be empty but is never null. Each call returns new objects, so state set on the
 * items of one list does not carry over to the next call.
 */
using System.Collections.Generic;

public class SkillItemMgr
{

	/// <summary>
	/// Covers 24 item types. With the default false, all of them are returned whatever their unlock
	/// state, and the order of the blocks below is the order callers see.
	/// </summary>
	public static List<SkillItem> GetAllSkillItem(bool onlyUnlocked = false)
	{
		List<SkillItem> list = new List<SkillItem>();

		// Each block follows one pattern: create the item, then add it either directly or, when
		// filtering, only if unlocked. A new skill item needs a block written the same way.
		SIAlugen alugen = new SIAlugen();
		if (onlyUnlocked){
			if (alugen.HasUnlocked()){
				list.Add(alugen);
			}
		}else{
			list.Add(alugen);
		}

		SIAttUp att_up = new SIAttUp();
		if (onlyUnlocked){
			if (att_up.HasUnlocked()){
				list.Add(att_up);
			}
		}else{
			list.Add(att_up);
		}

		SIBackLight backlight = new SIBackLight();
		if (onlyUnlocked){
			if (backlight.HasUnlocked()){
				list.Add(backlight);
			}
		}else{
			list.Add(backlight);
		}

		SICircularSaw circular_saw = new SICircularSaw();
		if (onlyUnlocked){
			if (circular_saw.HasUnlocked()){
				list.Add(circular_saw);
			}
		}else{
			list.Add(circular_saw);
		}

		SIDoubleGun double_gun = new SIDoubleGun();
		if (onlyUnlocked){
			if (double_gun.HasUnlocked()){
				list.Add(double_gun);
			}
		}else{
			list.Add(double_gun);
		}

		SIElectricFence electric_fence = new SIElectricFence();
		if (onlyUnlocked){
			if (electric_fence.HasUnlocked()){
				list.Add(electric_fence);
			}
		}else{
			list.Add(electric_fence);
		}

		SIFastShooting fast_shooting = new SIFastShooting();
		if (onlyUnlocked){
			if (fast_shooting.HasUnlocked()){
				list.Add(fast_shooting);
			}
		}else{
			list.Add(fast_shooting);
		}

		SIFlashLight flashLight = new SIFlashLight();
		if (onlyUnlocked){
			if (flashLight.HasUnlocked()){
				list.Add(flashLight);
			}
		}else{
			list.Add(flashLight);
		}

		
		SIGodMode god_mode = new SIGodMode();
		if (onlyUnlocked){
			if (god_mode.HasUnlocked()){
				list.Add(god_mode);
			}
		}else{
			list.Add(god_mode);
		}
		
		SILandMineCircle land_mine_circle = new SILandMineCircle();
		if (onlyUnlocked){
			if (land_mine_circle.HasUnlocked()){
				list.Add(land_mine_circle);
			}
		}else{
			list.Add(land_mine_circle);
		}

		SILaserCannon laser_cannon = new SILaserCannon();
		if (onlyUnlocked){
			if (laser_cannon.HasUnlocked()){
				list.Add(laser_cannon);
			}
		}else{
			list.Add(laser_cannon);
		}

		SILightningBall lightning_ball = new SILightningBall();
		if (onlyUnlocked){
			if (lightning_ball.HasUnlocked()){
				list.Add(lightning_ball);
			}
		}else{
			list.Add(lightning_ball);
		}

		SIMirrorGun mirror_gun = new SIMirrorGun();
		if (onlyUnlocked){
			if (mirror_gun.HasUnlocked()){
				list.Add(mirror_gun);
			}
		}else{
			list.Add(mirror_gun);
		}

		SIRotateMachineGun rotate_machine = new SIRotateMachineGun();
		if (onlyUnlocked){
			if (rotate_machine.HasUnlocked()){
				list.Add(rotate_machine);
			}
		}else{
			list.Add(rotate_machine);
		}

		SISelfProtection self_protect = new SISelfProtection();
		if (onlyUnlocked){
			if (self_protect.HasUnlocked()){
				list.Add(self_protect);
			}
		}else{
			list.Add(self_protect);
		}

		// The local name shoch_wave is only a variable name; the item added is an SIShockWave.
		SIShockWave shoch_wave = new SIShockWave();
		if (onlyUnlocked){
			if (shoch_wave.HasUnlocked()){
				list.Add(shoch_wave);
			}
		}else{
			list.Add(shoch_wave);
		}

		SISoulExplosion soul_explosion = new SISoulExplosion();
		if (onlyUnlocked){
			if (soul_explosion.HasUnlocked()){
				list.Add(soul_explosion);
			}
		}else{
			list.Add(soul_explosion);
		}

		SISpikedTraps spiked_traps = new SISpikedTraps();
		if (onlyUnlocked){
			if (spiked_traps.HasUnlocked()){
				list.Add(spiked_traps);
			}
		}else{
			list.Add(spiked_traps);
		}

		SISwordSlash sword_slash = new SISwordSlash();
		if (onlyUnlocked){
			if (sword_slash.HasUnlocked()){
				list.Add(sword_slash);
			}
		}else{
			list.Add(sword_slash);
		}

		SITraps traps = new SITraps();
		if (onlyUnlocked){
			if (traps.HasUnlocked()){
				list.Add(traps);
			}
		}else{
			list.Add(traps);
		}

		SITriBladeGun tri_blade = new SITriBladeGun();
		if (onlyUnlocked){
			if (tri_blade.HasUnlocked()){
				list.Add(tri_blade);
			}
		}else{
			list.Add(tri_blade);
		}

		SIWebGun web_gun = new SIWebGun();
		if (onlyUnlocked){
			if (web_gun.HasUnlocked()){
				list.Add(web_gun);
			}
		}else{
			list.Add(web_gun);
		}

		// ShadowGun is added after WebGun rather than beside the other guns, so it comes near the
		// end of the list.
		SIShadowGun shadow_gun = new SIShadowGun();
		if (onlyUnlocked){
			if (shadow_gun.HasUnlocked()){
				list.Add(shadow_gun);
			}
		}else{
			list.Add(shadow_gun);
		}

		// BigRoundExplosion is the last entry; with no filter, the list ends with 24 items.
		SIBigRoundExplosion big_round_explosion = new SIBigRoundExplosion();
		if (onlyUnlocked){
			if (big_round_explosion.HasUnlocked()){
				list.Add(big_round_explosion);
			}
		}else{
			list.Add(big_round_explosion);
		}

		// The caller owns the returned list, and changes to it do not affect later calls.
		return list;
	}

}
