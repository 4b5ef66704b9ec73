/*
 * Tracks the enemies and enemy body parts inside its trigger and, every 0.1 s, aims the owner's
 * CopyGun at the one nearest the owner. When none are left, it aims back at CopyGunOrgTarget.
 * Trigger enter and exit add and remove entries, and each refresh prunes destroyed ones. Owner
 * must be set before the first refresh; StartAutoAim sets it before activating this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShadowBotAutoAimArea : MonoBehaviour {

  private List<Transform> _findMinTrans = new List<Transform>();
  public ShadowBot Owner;

  public void Start() {
    InvokeRepeating("RefreshAimTarget", 0.0f, 0.1f);
  }

  public void RefreshAimTarget() {
    // After a removal, i-- makes the loop revisit the element that shifted into the same index.
    for (int i = 0; i < _findMinTrans.Count; i++) {
      // Unity's overloaded == treats destroyed objects as null, so this also catches enemies
      // destroyed while inside the area.
      if (_findMinTrans[i] == null || _findMinTrans[i].gameObject == null) {
        _findMinTrans.Remove(_findMinTrans[i]);
        i--;
      }
    }
    if (_findMinTrans.Count == 0) {
      Owner.CopyGun.ShootTarget = Owner.CopyGunOrgTarget;
    } else {
      float minDis = 99999.0f;
      int idx = 0;
      for (int i = 0; i < _findMinTrans.Count; i++) {
        if (_findMinTrans[i] != null) {
          // Distance is measured from the decoy; targets beyond 99999 leave idx at 0.
          if ((_findMinTrans[i].position - Owner.transform.position).magnitude < minDis) {
            minDis = (_findMinTrans[i].position - Owner.transform.position).magnitude;
            idx = i;
          }
        }
      }
      Owner.CopyGun.ShootTarget = _findMinTrans[idx];
    }
  }

  /// <summary>
  /// An Enemy check takes precedence, so an object with both components is listed once as an Enemy.
  /// An object with several colliders can be added more than once.
  /// </summary>
  protected void OnTriggerEnter2D(Collider2D collision) {
    var em = collision.gameObject.GetComponent<Enemy>();
    if (em != null) {
      _findMinTrans.Add(em.transform);
    } else {
      var emPart = collision.gameObject.GetComponent<EnemyBodyPart>();
      if (emPart != null) {
        _findMinTrans.Add(emPart.transform);
      }
    }
  }

  /// <summary>
  /// Remove drops a single occurrence, so an object added twice stays listed until it exits twice
  /// or is destroyed.
  /// </summary>
  protected void OnTriggerExit2D(Collider2D collision) {
    var em = collision.gameObject.GetComponent<Enemy>();
    if (em != null) {
      _findMinTrans.Remove(em.transform);
    } else {
      var emPart = collision.gameObject.GetComponent<EnemyBodyPart>();
      if (emPart != null) {
        _findMinTrans.Remove(emPart.transform);
      }
    }
  }
}
