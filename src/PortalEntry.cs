/*
 * Reacts to enemies touching the entry trigger. It plays an entry particle at the enemy, copies an
 * exit angle onto the enemy's wrap, and restarts body movement for jumping enemies. Enter and stay
 * run the same steps, so an enemy resting in the trigger repeats them on every physics step.
 */
using UnityEngine;

public class PortalEntry : MonoBehaviour
{
    public Transform Wrap;
    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy enemy = collision.GetComponent<Enemy>();
        if (enemy != null)
        {
            //传送的逻辑
            EnemyWrapBase enemyWrapBase = enemy.GetWrap();
            if (enemyWrapBase != null)
            {
                //传送粒子效果
                MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName("ParticleEnemyThingPools.GoIntoPortal", enemy.transform.position);
                // The exit angle comes from the level's PortalRuntime rather than from a field on
                // this object, so that runtime portal must be set before an enemy reaches this
                // trigger.
                enemyWrapBase.transform.localRotation = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.PortalRuntime.Exit.Wrap.localRotation;
            }
            // Stop then start restarts the body movement after the wrap turns. The named jumper
            // types take this path, as does any other enemy that reports a jump movement; other
            // enemies are left moving as they were.
            if (typeof(EnemyJumpDefencer).IsInstanceOfType(enemy)
                || typeof(EnemyJumper).IsInstanceOfType(enemy) ||
                typeof(EnemyJumperEX).IsInstanceOfType(enemy))
            {
                enemy.BodyMovement.StopMove();
                enemy.BodyMovement.StartMove();
            }
            else if (enemy.GetJumpMovement() != null)
            {
                enemy.BodyMovement.StopMove();
                enemy.BodyMovement.StartMove();
            }
        }
    }

    /// <summary>
    /// While the enemy stays inside, the particle plays again and the wrap is reset to the exit
    /// angle.
    /// </summary>
    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        Enemy enemy = collision.GetComponent<Enemy>();
        if (enemy != null)
        {
            //传送的逻辑
            EnemyWrapBase enemyWrapBase = enemy.GetWrap();
            if (enemyWrapBase != null)
            {
                //传送粒子效果
                MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName("ParticleEnemyThingPools.GoIntoPortal", enemy.transform.position);
                enemyWrapBase.transform.localRotation = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.PortalRuntime.Exit.Wrap.localRotation;
            }
            if (typeof(EnemyJumpDefencer).IsInstanceOfType(enemy)
                || typeof(EnemyJumper).IsInstanceOfType(enemy) ||
                typeof(EnemyJumperEX).IsInstanceOfType(enemy))
            {
                enemy.BodyMovement.StopMove();
                enemy.BodyMovement.StartMove();
            }
            else if (enemy.GetJumpMovement() != null)
            {
                enemy.BodyMovement.StopMove();
                enemy.BodyMovement.StartMove();
            }
        }
    }
}
