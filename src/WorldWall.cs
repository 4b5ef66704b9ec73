/*
 * Hands any bullet that enters this trigger to the play object manager to be recycled.
 */
using UnityEngine;

public class WorldWall : MonoBehaviour {
    protected void OnTriggerEnter2D(Collider2D collision) {
        Bullet bullet = collision.GetComponent<Bullet>();

        if (bullet != null) {
            MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(bullet.gameObject);
        }
    }
}
