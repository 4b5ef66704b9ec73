/*
 * Makes an enemy vanish and reappear. GoFlash disables its collider and movement and fades the
 * sprite out over one second. FlashEnd then turns the wrap to a random angle, restarts movement
 * and fades back in. A flash starts when the HP lost since the last flash reaches
 * HPLosePercentToFlash, or after the enemy stays InLightDuration seconds inside a LightDetectArea.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyBigGhost : EnemyMotherAndChildren
{
	public enum EActState
	{
		Move,
		Flash
	}

	public EActState ActState = EActState.Move;

	public float InLightDuration = 2.5f;
	protected float _inLightStartAt = 0;
	protected bool _needToCheckInLight = false;
	public float HPLosePercentToFlash = 0.3f;
	protected float _lastInjuredPercent = 0;

	protected Tweener _flashTweener;

	protected override void Awake()
	{
		base.Awake();
	}


	protected override void OnHitNotDieDo(Bullet bullet)
	{
		// With a threshold of 0.3, a hit leaving 70 of 100 HP gives 0.3, so it flashes and stores
		// 0.3; the next flash needs a total loss of 0.6.
		float percent = GetLoseHPPercent();
		if (percent - _lastInjuredPercent >= HPLosePercentToFlash)
		{
			_lastInjuredPercent = percent;

			GoFlash();
		}
	}

	protected override void OnTriggerEnter2DDoOther(Collider2D collision)
	{
		if (!HasDead())
		{
			LightDetectArea ldaCom = collision.GetComponent<LightDetectArea>();
			if (ldaCom != null)
			{
				// The light timer starts on the first entry only and is cleared on exit or when a
				// flash begins.
				if (!_needToCheckInLight)
				{
					_needToCheckInLight = true;
					_inLightStartAt = Time.time;
				}
			}
		}
	}

	protected void OnTriggerExit2D(Collider2D collision)
	{
		if (!HasDead())
		{
			LightDetectArea ldaCom = collision.GetComponent<LightDetectArea>();
			if (ldaCom != null)
			{
				_needToCheckInLight = false;
			}
		}
	}

	protected override void OtherInUpdate()
	{
		base.OtherInUpdate();
		if (_needToCheckInLight)
		{
			if (Time.time >= _inLightStartAt + InLightDuration)
			{
				GoFlash();
			}
		}
	}

	public void GoFlash()
	{
		// Repeated triggers during a flash are ignored until FlashEnd sets the state back to Move.
		if (ActState == EActState.Flash) return;

		ActState = EActState.Flash;
		_needToCheckInLight = false;

		_collider.enabled = false;
		BodyMovement.StopMove();

		MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
		_flashTweener = SR.DOFade(0, 1).OnComplete(FlashEnd);

		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("Enemy032Wooo", true);
	}

	public void FlashEnd()
	{
		ActState = EActState.Move;

		if (TheWrap != null)
		{
			TheWrap.transform.Rotate(new Vector3(0, 0, RandomUtil.RandomIdx(360)));
		}

		BodyMovement.StartMove();
		_collider.enabled = true;

		_flashTweener = SR.DOFade(1, 0.3f);
	}

	/// <summary>
	/// Pausing the tween keeps its OnComplete from running FlashEnd, which would re-enable the
	/// collider and movement on the corpse.
	/// </summary>
	public override void OnDead(Bullet bullet)
	{
		if (_flashTweener != null)
		{
			_flashTweener.Pause();
		}

		base.OnDead(bullet);
	}
}
