/*
 * Spawns a missile enemy placed and turned so it starts at this launch point, then gives launch
 * feedback: a camera shake, a sound and an effect object parented here. LaunchWithDelay only
 * defers Launch through Invoke, so several calls queue several launches.
 */
using UnityEngine;
using DG.Tweening;

public class BossPunkMissileLaunchPoint : MonoBehaviour
{
	public enum EDir
	{
		Left,
		Right
	}

	public EnemyWrapBase Missile;
	public GameObject LaunchPE;
	public EDir Dir;

	public void Launch()
	{
		// The clone goes under the gameplay enemy parent, not under this point, so it does not
		// follow the launcher afterwards.
		GameObject missileObject = Instantiate (Missile.gameObject, MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
		missileObject.name = Missile.name;

		Vector3 launchPos = this.transform.position;
		EnemyWrapBase wrap = missileObject.GetComponent<EnemyWrapBase> ();
		if (wrap != null) {
			wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx ();
			// The enemy sits on its wrap's local up axis at the launch point's world distance; the
			// rotation below turns that axis toward the point. Example: (3, 4) gives y = 5 and an
			// angle of about 36.87 degrees, negated because x > 0.
			wrap.TheEnemy.transform.localPosition = new Vector3 (0f, launchPos.magnitude, wrap.TheEnemy.transform.localPosition.z);
			EnemyPunkMissile punkMissile = wrap.TheEnemy.GetComponent<EnemyPunkMissile> ();
			// Right-side launchers flip the rotater's sign here, before EnemyPunkMissile.Start
			// runs and scales this value by its random multiplier.
			if (punkMissile != null && this.Dir == EDir.Right) {
				punkMissile.RT.Speed = -punkMissile.RT.Speed;
			}
		}

		float rotZ = 1f;
		if (launchPos.x > 0f) {
			rotZ = -1f;
		}
		missileObject.transform.Rotate (0f, 0f, rotZ * Vector2.Angle (new Vector2 (0f, 1f), launchPos));

		missileObject.SetActive (true);

		Camera.main.DOShakePosition (0.2f, 0.18f, 10, 90, true);

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("EnemyPunkMissileLaunch", true);

		GameObject launchEffect = Instantiate (LaunchPE, this.transform);
		launchEffect.name = LaunchPE.name;
		launchEffect.SetActive (true);
	}

	public void LaunchWithDelay(float interval)
	{
		Invoke ("Launch", interval);
	}
}
