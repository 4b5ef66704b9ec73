/*
 * Turns player input into gameplay actions through the GamePlayCtrl singleton. Aiming rotates the
 * light sector about Z, and the fire, stop and switch commands go to the player. The static and
 * instance methods do the same work, and the instance ones can be called on a component reference.
 * Per-slot firing sets a held flag for slot 0 or 1, and CheckAndStop clears that flag. Firing
 * stops only once both flags are false, so FireGunSlotRuntime and CheckAndStop are meant to be
 * called in pairs for each slot.
 */
using UnityEngine;


public class PlayerInputCtrl : MonoBehaviour {

  /// <summary>
  /// When ReverseAim is on, the sign flips, so a delta of 5 becomes a rotation of -5 degrees about
  /// Z.
  /// </summary>
  public static void Rotate(float delta) {
    if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim) delta = -delta;
    MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0.0f, 0.0f, delta));
  }
  public static void Fire() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.Fire();
  }
  public static void StopFire() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.StopFire();
  }
  public static void SwitchGun() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.SwitchGun();
  }

  public void RotateRuntime(float delta) {
    if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim) delta = -delta;
    MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0.0f, 0.0f, delta));
  }
  public void FireRuntime() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.Fire();
  }
  public void StopFireRuntime() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.StopFire();
  }
  public void SwitchGunRuntime() {
    MonoSingleton<GamePlayCtrl>.Instance.Player.SwitchGun();
  }

  /// <summary>
  /// This fires only if the player reports the slot as fireable. Any slot other than 0 or 1 still
  /// fires but sets no held flag.
  /// </summary>
  public void FireGunSlotRuntime(int slot) {
    if (MonoSingleton<GamePlayCtrl>.Instance.Player.CanFireAtSlot(slot)) {
      MonoSingleton<GamePlayCtrl>.Instance.Player.SwitchToGunSlot(slot);
      MonoSingleton<GamePlayCtrl>.Instance.Player.Fire();

      if (slot == 0) {
        MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot0Firing = true;
      } else if (slot == 1) {
        MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot1Firing = true;
      }

    }
  }
  public void CheckAndStop(int slot) {

    if (slot == 0) {
      MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot0Firing = false;
    } else if (slot == 1) {
      MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot1Firing = false;
    }

    // Firing stops only when neither slot is held. For example, releasing slot 0 while slot 1 is
    // still held keeps the gun firing.
    if (!MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot0Firing
      && !MonoSingleton<GamePlayCtrl>.Instance.Player.InputFireSlot1Firing) {
      MonoSingleton<GamePlayCtrl>.Instance.Player.StopFire();
    }
  }
}
