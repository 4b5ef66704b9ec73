/*
 * Shows a lock look over content until a GameContentLock reports it unlocked. The lock is created
 * by reflection from the class name in LockName, and OnEnable refreshes the look and tip text each
 * time the object is enabled.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Reflection;

public class UILockArea : MonoBehaviour {
	public GameObject LockLookGO;
	public Text TxtUnlockTip;
	public string LockName;


	public GameContentLock TheLock;
	
	public void SetTheLock() {

		if (!string.IsNullOrEmpty(LockName)) {
			try {
				string className = LockName;
				// Assembly.CreateInstance needs a full type name from this assembly with a
				// parameterless constructor. An unknown name yields null, and a type that is not a
				// GameContentLock throws on the cast, which gets logged.
				System.Object O = Assembly.GetExecutingAssembly().CreateInstance(className);
				TheLock = (GameContentLock)O;
			} catch {
				Debug.LogError("can not get AbilityItem by name:" + LockName);
			}
		}
	}


	public bool HasUnlocked() {
		if (TheLock == null) {
			SetTheLock();
		}
		// An empty or unresolved LockName counts as locked.
		if (TheLock == null) {
			return false;
		}
		return TheLock.HasUnlocked();
	}
	
	public void OnEnable() {
		if (TheLock == null) {
			SetTheLock();
		}
		// With no lock, the lock look is left in whatever state it already has.
		if (TheLock == null) {
			return;
		}
		if (TheLock.HasUnlocked()) {
			LockLookGO.SetActive(false);
		} else {
			LockLookGO.SetActive(true);
			TxtUnlockTip.text = TheLock.GetUnlockTipLocalLan();
		}
	}
}
