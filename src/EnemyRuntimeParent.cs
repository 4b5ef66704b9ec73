/*
 * Answers questions about the enemies held as direct children, each either an Enemy or a wrapper
 * holding one, and clears a separate parent of objects kept out of those counts. HasAllDead and
 * GetNearestEnemy read only direct children.
 */
using UnityEngine;

public class EnemyRuntimeParent : MonoBehaviour {
    public Transform NotCalculateParent;

    public void CleanAllNotCalculateThings() {
        // Destroy is deferred to the end of the frame, so the children can be walked while they
        // are destroyed.
        foreach (Transform toCleanTrans in NotCalculateParent) {
            Destroy(toCleanTrans.gameObject);
        }
    }

    public bool HasAllDeadClear() {
        return (this.transform.childCount == 0);
    }

    public bool HasAllDead() {
        if (HasAllDeadClear()) {
            return true;
        }

        // Children with neither component are ignored, and a wrapper with no enemy counts as dead.
        bool result = true;
        for (int i = 0; i < transform.childCount; i++) {
            Transform child = transform.GetChild(i);
            var wrap = child.GetComponent<EnemyWrapBase>();
            if (wrap != null) {
                if (wrap.TheEnemy != null && !wrap.TheEnemy.HasDead()) {
                    result = false;
                }
            } else {
                var enemy = child.GetComponent<Enemy>();
                if (enemy != null) {
                    if (!enemy.HasDead()) {
                        result = false;
                    }
                }
            }
            
        }

        return result;
    }

    public Enemy GetNearestEnemy(bool needAlive = false) {
        float nearestDistance = 99999;
        Enemy resultEnemy = null;

        for (int i = 0; i < this.transform.childCount; i++) {
            Transform child = this.transform.GetChild(i);
            var enemy = child.GetComponent<Enemy>();
            if (enemy == null) {
                var wrap = child.GetComponent<EnemyWrapBase>();
                if (wrap != null) {
                    enemy = wrap.TheEnemy;
                }
            }

            float distance;
            if (enemy != null) {
                if (!needAlive || !enemy.HasDead()) {
                    // Distance from the world origin minus half the sprite height: an enemy at
                    // magnitude 5 with a sprite 2 units tall scores 4. Returns null when no child
                    // qualifies.
                    distance = enemy.transform.position.magnitude - enemy.SR.sprite.bounds.size.y/2;

                    if (distance < nearestDistance) {
                        nearestDistance = distance;
                        resultEnemy = enemy;
                    }
                }
            }
        }

        return resultEnemy;
    }
}
