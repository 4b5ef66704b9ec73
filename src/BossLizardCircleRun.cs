/*
 * Drives the boss's circling-run attack. StartAct slides the body up into view, starts repeating
 * camera shakes and step sounds, clones a spawner and picks a random circling direction. StopAct
 * slides the body back down and destroys the spawner, and the repeats are cancelled only once that
 * retreat ends.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class BossLizardCircleRun : MonoBehaviour
{
	public void Awake()
	{
		// The template stays inactive, so only the clones made in StartAct spawn anything.
		this.SpawnerTemplate.SetActive(false);
	}

	public void StartAct()
	{
		Debug.Log("BossLizardCircleRun StartAct");
		this.DispObj.transform.localPosition = new Vector3(this.DispObj.transform.localPosition.x, this.StartY, this.DispObj.transform.localPosition.z);
		this.DispObj.transform.DOLocalMoveY(this.EndY, this.GoNearDuration, false);
		// Repeats every CameraShakeDuration + 0.1 s, 1.1 s by default, which leaves a short gap
		// between shakes.
		base.InvokeRepeating("DoCameraShake", 0f, this.CameraShakeDuration + 0.1f);
		base.InvokeRepeating("PlayStepSound", 0f, this.StepSoundPlayInterval);
		this._cloneSpawner = UnityEngine.Object.Instantiate<GameObject>(this.SpawnerTemplate, base.transform);
		this._cloneSpawner.SetActive(true);
		if (RandomUtil.RandomIdx(2, false) == 0)
		{
			// Math.Abs keeps any speed-up BossLizard applied while setting the sign. The negative
			// direction also mirrors the object on x.
			this.Rt.Speed = -1f * Math.Abs(this.Rt.Speed);
			base.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		else
		{
			this.Rt.Speed = Math.Abs(this.Rt.Speed);
			base.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		if (!string.IsNullOrEmpty(this.SEOnAct))
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.SEOnAct, false);
		}
	}

	public void DoCameraShake()
	{
		this._cameraShake = Camera.main.DOShakePosition(this.CameraShakeDuration, this.CameraShakeStrenth, 10, 90f, true);
	}

	public void PlayStepSound()
	{
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("BigSteps", false);
	}

	public void StopAct()
	{
		Camera.main.transform.position = new Vector3(0f, 0f, Camera.main.transform.position.z);
		if (this._cameraShake != null)
		{
			this._cameraShake.Complete();
		}
		// CancelInvoke runs only when the retreat tween completes, so shakes and step sounds
		// continue while the body moves out.
		this.DispObj.transform.DOLocalMoveY(this.StartY, this.GoNearDuration, false).OnComplete(delegate()
		{
			base.CancelInvoke();
		});
		UnityEngine.Object.Destroy(this._cloneSpawner);
	}

	protected GameObject _cloneSpawner;

	protected Tweener _cameraShake;

	public GameObject DispObj;

	public GameObject SpawnerTemplate;

	public float CameraShakeDuration = 1f;

	public float CameraShakeStrenth = 0.6f;

	public float StepSoundPlayInterval = 0.3f;

	public float StartY = -7f;

	public float EndY = -0.85f;

	public float GoNearDuration = 2f;

	public Rotater Rt;

	public string SEOnAct;
}
