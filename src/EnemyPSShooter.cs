/*
 * Emits a named particle effect at this object's position every Interval seconds, starting at
 * once, while the enemy is alive; after death the repeat keeps running but emits nothing.
 */
using UnityEngine;

public class EnemyPSShooter : MonoBehaviour {
    public Enemy TheEnemy;
    public float Interval = 0.3f;

    public string PSName;

	void Start () {
        if (TheEnemy == null) {
            TheEnemy = GetComponent<Enemy>();
        }

        InvokeRepeating("ShootPS", 0, Interval);
    }

    private void ShootPS() {
        if (TheEnemy != null && !TheEnemy.HasDead()) {
            MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName(PSName, transform.position);
        }
    }
}
