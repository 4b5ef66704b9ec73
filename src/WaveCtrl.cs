/*
 * Runs one enemy wave made of WaveStep children. StartWave readies every step and then polls every
 * 0.1 s. The wave ends once every spawner reports finished and the enemy parent reports all
 * enemies dead, both held for 2.4 s in a row. Polling then stops and the level runs its next wave.
 */
using UnityEngine;

public class WaveCtrl : MonoBehaviour {

  public Transform WaveParent;
  public WaveStep[] Steps;
  public LevelCtrl BelongsToLevel;

  float _sumAllClearTime = 0.0f;

  protected void Awake() {
    if (WaveParent == null) {
      WaveParent = this.transform.Find("StepConfs");
    }
    if (WaveParent == null) {
      Debug.LogError("bad wave parent!");
      return;
    }
    Steps = WaveParent.GetComponentsInChildren<WaveStep>();
    for (int i = 0; i < Steps.Length; i++) {
      if (Steps[i].Spawner == null) {
        Debug.LogError("no spawner error at steps=" + i);
      }
    }
  }

  public virtual void StartWave() {
    if (Steps == null || Steps.Length == 0) {
      Debug.LogError("not enough wave conf!");
      return;
    }
    for (int i = 0; i < Steps.Length; i++) {
      Steps[i].ReadyToRunStep();
    }
    InvokeRepeating("CheckWaveFinish", 0.0f, 0.1f);
  }

  public void CheckWaveFinish() {
    bool allFinish = true;
    for (int i = 0; i < Steps.Length; i++) {
      var cmplt = Steps[i].GetEnemySpawnerCmplt();
      // A step without a spawner component counts as finished.
      if (cmplt != null && !cmplt.HasFinished()) {
        allFinish = false;
      }
    }
    if (allFinish && MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.HasAllDeadClear()) {
      // About 24 clear polls in a row are needed, since 24 × 0.1 s gives 2.4 s. Any poll that is
      // not clear resets the sum to zero.
      _sumAllClearTime += 0.1f;
    } else {
      _sumAllClearTime = 0.0f;
    }
    if (_sumAllClearTime >= 2.4f) {
      OnWaveFinishDo();
    }
  }

  public virtual void OnWaveFinishDo() {
    Debug.Log("Wave Finished!");
    // Cancelling the repeating check keeps the finish from firing again and starting the next wave
    // more than once.
    this.CancelInvoke();
    BelongsToLevel.RunNextWave();
  }
}
