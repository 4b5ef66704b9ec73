/*
 * Runs a walk-then-attack cycle for a chest enemy. Each FinishStep call plays a step sound and
 * counts down a private step counter. When the counter runs out, Attack stops movement and plays
 * the attack animation. DoAttackSpawn releases children with a fire sound, and DoAfterAttack
 * refills the counter and walks again.
 */
using UnityEngine;

public class EnemyChest : EnemyMotherAndChildren {

    public enum EActState {
        Move, Attack
    }

    public EActState ActState;
    public int StepToAttack = 2;
    private int _stepToAttackRuntime = 2;
    public string AttackSound;

    protected override void Start() {
        base.Start();
        // The runtime copy is what gets counted down, so StepToAttack stays the refill value for
        // every cycle.
        _stepToAttackRuntime = StepToAttack;
        GoMove();
    }

    public void GoMove() {
        ActState = EActState.Move;
        SAnimator.PlayAnimByName("Move");
        BodyMovement.StartMove();
    }

    public void FinishStep() {
        GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("ChestStep");
        _stepToAttackRuntime--;
        // With StepToAttack 2, the second step attacks; with 0 or less, the first one does.
        if (_stepToAttackRuntime <= 0) {
            Attack();
        }
    }

    public void Attack() {
        ActState = EActState.Attack;
        SAnimator.PlayAnimByName("Attack");
        BodyMovement.StopMove();
    }

    public void DoAttackSpawn() {
        SpawnChildrenAndWrap();
        GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("ChestFire");
    }

    public void DoAfterAttack() {
        _stepToAttackRuntime = StepToAttack;
        GoMove();
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        CancelInvoke();
        // The chest item effect is moved to the chest and shown only in Endless mode.
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
            GamePlayCtrl.Instance.EndlessLevelMode.NotCalculateThingCtrl.ChestItemEffect.transform.position = transform.position;
            GamePlayCtrl.Instance.EndlessLevelMode.NotCalculateThingCtrl.ChestItemEffect.gameObject.SetActive(true);
        }
        GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("ChestDead");
    }
}
