/*
 * Plays a flare that grows a sprite mask and a 2D dynamic light from a tiny size to full, holds
 * them, then shrinks both and reports the skill finished. RunSkillEffect resets both to minimum
 * size and sets ScaleBigger. Update then steps the growth each frame, schedules LightToNone for
 * the hold time, and steps the shrink until Idle. Awake must run first so that the light's
 * starting color and UV scale are captured for restoring at full size.
 */
using System;
using UnityEngine;

public class SkillFlashLight : Skill
{
	public enum EFLState
	{
		Idle,
		ScaleBigger,
		LightStay,
		ScaleNone
	}

	public SpriteMask CircleMask;

	public DynamicLight2D.DynamicLight DDLight;

	public float LightRadius = 5.3f;

	public float LightStayDuration = 1f;

	public bool NeedToRebuild;

	private Color _initColor;

	private Vector2 _initUvScale;

	public SilentBullet TheBullet;

	public SkillFlashLight.EFLState FLState;

	/// <summary>
	/// Endless mode with flare illumination holds the light for a fixed 3 seconds; otherwise
	/// LightStayDuration is used.
	/// </summary>
	public float GetLightStayDuraion()
	{
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
		{
			return 3f;
		}
		return this.LightStayDuration;
	}

	protected void Awake()
	{
		if (this.CircleMask != null)
		{
			this.CircleMask.gameObject.SetActive(false);
		}
		if (this.DDLight != null)
		{
			this.DDLight.gameObject.SetActive(false);
			this._initColor = this.DDLight.LightColor;
			this._initUvScale = this.DDLight.uv_Scale;
		}
	}

	public override void RunSkillEffect()
	{
		this.CircleMask.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		this.CircleMask.gameObject.SetActive(true);
		this.DDLight.LightRadius = 0.1f;
		// The Fire component is removed while the light grows and is added back once it reaches
		// full size.
		DynamicLight2D.Fire fire = this.DDLight.gameObject.GetComponent<DynamicLight2D.Fire>();
		if (fire != null)
		{
			UnityEngine.Object.Destroy(fire);
		}
		this.DDLight.gameObject.SetActive(true);
		this.FLState = SkillFlashLight.EFLState.ScaleBigger;
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillFlashLight", false);
		// With this ability in use, the bullet is enabled and reset, then StopBullet turns it off
		// 0.1 seconds later.
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.FlareShockLv1.IsUsing())
		{
			this.TheBullet.gameObject.SetActive(true);
			this.TheBullet.ReuseReset();
			base.Invoke("StopBullet", 0.1f);
		}
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
		{
			MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.CheckAndReleaseBonusSnake();
			MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.CheckAndReleaseMandra();
		}
	}

	public void LightToNone()
	{
		this.FLState = SkillFlashLight.EFLState.ScaleNone;
	}

	public void StopBullet()
	{
		this.TheBullet.gameObject.SetActive(false);
	}

	public void Update()
	{
		if (this.FLState == SkillFlashLight.EFLState.ScaleBigger)
		{
			// The mask gains 0.1 scale per frame from 0.1 and reaches 1 after about nine frames.
			// The radius gains a tenth of LightRadius per frame (0.53 with the default 5.3) and is
			// snapped to LightRadius at the end.
			this.CircleMask.transform.localScale += new Vector3(0.1f, 0.1f, 0f);
			this.DDLight.LightRadius += this.LightRadius / 10f;
			this.DDLight.Rebuild();
			if (this.CircleMask.transform.localScale.x >= 1f)
			{
				this.CircleMask.transform.localScale = new Vector3(1f, 1f, 1f);
				this.DDLight.LightRadius = this.LightRadius;
				this.FLState = SkillFlashLight.EFLState.LightStay;
				this.DDLight.transform.localPosition = new Vector3(0f, 0f, this.DDLight.transform.localPosition.z);
				this.DDLight.LightColor = this._initColor;
				this.DDLight.uv_Scale = this._initUvScale;
				this.DDLight.gameObject.AddComponent<DynamicLight2D.Fire>();
				this.DDLight.Rebuild();
				base.Invoke("LightToNone", this.GetLightStayDuraion());
			}
		}
		if (this.FLState == SkillFlashLight.EFLState.ScaleNone)
		{
			// The shrink mirrors the growth and stops once the mask is at or below 0.1, about nine
			// frames after full size.
			this.CircleMask.transform.localScale -= new Vector3(0.1f, 0.1f, 0f);
			this.DDLight.LightRadius -= this.LightRadius / 10f;
			this.DDLight.Rebuild();
			if (this.CircleMask.transform.localScale.x <= 0.1f)
			{
				this.CircleMask.gameObject.SetActive(false);
				this.DDLight.gameObject.SetActive(false);
				this.FLState = SkillFlashLight.EFLState.Idle;
				this.OnSkillEffectFinish();
			}
		}
		// NeedToRebuild requests a single extra rebuild, which waits while the time scale is zero.
		if (this.DDLight != null && this.NeedToRebuild && Time.timeScale > 0f)
		{
			this.NeedToRebuild = false;
			this.DDLight.Rebuild();
			Debug.Log("rebuild flares!");
		}
	}

	public void StartFlareMode()
	{
		// Runs the effect after 1 second, then every 6 seconds until the repeating invoke is
		// cancelled.
		base.InvokeRepeating("RunSkillEffect", 1f, 6f);
	}
}
