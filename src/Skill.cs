/*
 * Base class for player skills, which cycle from Idle to Running to CD and back to Idle. UseSkill
 * starts the effect a subclass supplies, and the subclass must call OnSkillEffectFinish to begin
 * the cooldown. A delayed ResumeIdle then returns the skill to Idle. The cooldown is CDTimeSec
 * reduced by the player's CD-reduce percent.
 */
using UnityEngine;

public class Skill : MonoBehaviour {

  public enum EState {
    Idle,
    Running,
    CD
  }

  public float CDTimeSec = 5.0f;
  public bool CanForbidden = true;

  private float _nextCDOKTime;
  public EState State = EState.Idle;

  public float GetNextCDOKTime() {
    return _nextCDOKTime;
  }

  /// <summary>
  /// A request is refused, with only a warning, if the skill is forbidden, the cooldown time has
  /// not passed, or the state is Running or CD. Each check returns before the state changes.
  /// </summary>
  public void UseSkill() {

    if (CanForbidden && MonoSingleton<GamePlayCtrl>.Instance.Player.IsSkillForbidden) {
      Debug.LogWarning("skill forbidden!");
      return;
    }

    if (_nextCDOKTime > Time.time) {
      Debug.LogWarning("CD is not ok, still has to wait:" + (_nextCDOKTime - Time.time) + " Sec");
      return;
    }
    if (State == EState.Running) {
      Debug.LogWarning("Skill is Still running");
      return;
    }
    if (State == EState.CD) {
      Debug.LogWarning("Skill is Still cd");
      return;
    }
    State = EState.Running;
    RunSkillEffect();
  }

  public virtual void RunSkillEffect() {

  }

  public virtual void OnSkillEffectFinish() {
    State = EState.CD;

    // For example, 5 s with a reduction of 0.2 gives a 4 s cooldown. A reduction of 0 or less
    // leaves CDTimeSec unchanged.
    float cdSec = CDTimeSec;
    float cdReducePercent = MonoSingleton<GamePlayCtrl>.Instance.Player.GetSkillCDReducePercent();
    if (cdReducePercent > 0.0f) {
      cdSec -= cdSec * cdReducePercent;
    }

    _nextCDOKTime = Time.time + cdSec;
    Invoke("ResumeIdle", cdSec);
  }

  protected virtual void ResumeIdle() {
    State = EState.Idle;
  }

  /// <summary>
  /// This checks only the time, not State, so it can return false while State is still CD or
  /// Running.
  /// </summary>
  public virtual bool IsCD() {
    return _nextCDOKTime > Time.time;
  }
}
