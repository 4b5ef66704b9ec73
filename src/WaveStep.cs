/*
 * One spawn step of a wave. On Awake it caches the IEnemySpawner from its Spawner object. When
 * StartStyle is TimeDelay, ReadyToRunStep starts the step at once or after Delay seconds. RunStep
 * activates the spawner object and then calls StartSpawn.
 */
using System;
using UnityEngine;

public class WaveStep : MonoBehaviour {

  public enum EStartStyle {
    TimeDelay,
    WaitOtherStepFinish
  }

  public enum ECircleOffsetType {
    Fixed,
    Random,
    Relative
  }

  public EStartStyle StartStyle = EStartStyle.TimeDelay;
  public float Delay = 0.0f;
  public GameObject Spawner;

  public ECircleOffsetType CircleOffsetType = ECircleOffsetType.Fixed;
  public int MinCircleOffsetValue = 0;
  public int MaxCircleOffsetValue;

  /// <summary>
  /// This stays null if Spawner or its component is missing, and WaveCtrl then treats the step as
  /// finished.
  /// </summary>
  protected IEnemySpawner _spawnerCmplt;

  protected void Awake() {
    if (Spawner == null) {
      Debug.LogError("can not find spawner...");
      return;
    }
    _spawnerCmplt = Spawner.GetComponent<IEnemySpawner>();
    if (_spawnerCmplt == null) {
      Debug.LogError("can not find spawner component...");
      return;
    }

  }

  public IEnemySpawner GetEnemySpawnerCmplt() {
    return _spawnerCmplt;
  }

  public void ReadyToRunStep() {
    // Steps set to WaitOtherStepFinish are not started by this call.
    if (StartStyle == EStartStyle.TimeDelay) {
      if (Delay > 0.0f) {
        Invoke("RunStep", Delay);
      } else {
        RunStep();
      }
    }
  }

  public void RunStep() {
    if (Spawner == null) {
      Debug.LogError("spawner is empty can not run step...");
      return;
    }
    // The object is activated before StartSpawn is called.
    Spawner.SetActive(true);
    if (_spawnerCmplt != null) {
      _spawnerCmplt.StartSpawn();
    }
  }
}
