/*
 * Tracks one auto-aim target among enemies touching this trigger, preferring the one nearest the
 * world origin. Trigger enter and stay feed candidates to CheckAndGetTarget, exit drops the
 * target, and the chosen enemy's death event clears it.
 */
#pragma warning disable 0108
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AutoAimDetectArea : MonoBehaviour  {
    protected Transform _autoAimTarget;

    /// <summary>
    /// Clears the target only if the dead enemy is the current one, then unsubscribes from that
    /// enemy.
    /// </summary>
    protected void OnEnemyDeadRun(Enemy enemy) {
        if (enemy.transform == _autoAimTarget) {
            _autoAimTarget = null;
        }

        enemy.OnDeadEvent -= OnEnemyDeadRun;
    }

    protected void CheckAndGetTarget(Collider2D other) {
        if (GameGlobalConf.AutoAim == 0) return;

        var enemy = other.GetComponent<Enemy>();
        if (enemy != null) {
            // check and update
            if (_autoAimTarget == null) {
                _autoAimTarget = enemy.transform;
                                            // Removing before adding keeps at most one copy of
                                            // this handler on the enemy's event.
                                            enemy.OnDeadEvent -= OnEnemyDeadRun;
                                            enemy.OnDeadEvent += OnEnemyDeadRun;

            } else {
                if (enemy.transform != _autoAimTarget) {
                    // Distance is measured from the world origin, not this area: an enemy at
                    // (3,4), magnitude 5, replaces a target at (0,6), magnitude 6.
                    if (enemy.transform.position.magnitude < _autoAimTarget.position.magnitude) {
                        _autoAimTarget = enemy.transform;
                                            enemy.OnDeadEvent -= OnEnemyDeadRun;
                                            enemy.OnDeadEvent += OnEnemyDeadRun;

                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        CheckAndGetTarget(other);
    }

    private void OnTriggerStay2D(Collider2D other) {
        CheckAndGetTarget(other);
    }

    private void OnTriggerExit2D(Collider2D other) {
        if (GameGlobalConf.AutoAim == 0) return;

        if (_autoAimTarget == null) return;

        var enemy = other.GetComponent<Enemy>();
        if (enemy != null) {
            if (enemy.transform == _autoAimTarget) {
                _autoAimTarget = null;
            }
        }
    }

    public Transform GetAutoAimTarget() {
        return _autoAimTarget;
    }
}
