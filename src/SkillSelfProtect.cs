/*
 * Grows a sprite mask and a 2D light from a tiny size to CircleMaskScale and LightRadius over
 * FrameStep frames, holds them for LightStayDuration, then shrinks them and reports the skill
 * finished. The state steps match those in SkillFlashLight. RunSkillEffect also gives the
 * ScaleBullet a new index and starts its scaling.
 */
using UnityEngine;

public class SkillSelfProtect : Skill
{
	public enum EFLState
	{
		Idle,
		ScaleBigger,
		LightStay,
		ScaleNone
	}

	public float LightRadius = 2.6f;

	public float LightStayDuration = 0.5f;

	public SpriteMask CircleMask;

	public DynamicLight2D.DynamicLight DDLight;

	public float CircleMaskScale = 0.5f;

	public ScaleBullet TheBullet;

	public float FrameStep = 6f;

	public SkillSelfProtect.EFLState FLState;

	protected void Awake()
	{
		if (this.CircleMask != null)
		{
			this.CircleMask.gameObject.SetActive(false);
		}
		if (this.DDLight != null)
		{
			this.DDLight.gameObject.SetActive(false);
		}
	}

	public override void RunSkillEffect()
	{
		this.CircleMask.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		this.CircleMask.gameObject.SetActive(true);
		this.DDLight.LightRadius = 0.1f;
		this.DDLight.Refresh();
		this.DDLight.gameObject.SetActive(true);
		this.FLState = SkillSelfProtect.EFLState.ScaleBigger;
		this.TheBullet.Idx = IdxMgr.GetNextBulletIdx();
		this.TheBullet.StartScale();
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SkillSelfProtect", false);
	}

	public void LightToNone()
	{
		this.FLState = SkillSelfProtect.EFLState.ScaleNone;
	}

	public void Update()
	{
		if (this.FLState == SkillSelfProtect.EFLState.ScaleBigger)
		{
			// Each frame adds CircleMaskScale / FrameStep, which is 0.5 / 6 ≈ 0.083 with the
			// defaults. Starting from 0.1, the mask reaches 0.5 on about the fifth frame and is
			// snapped there, while the radius grows by 2.6 / 6 per frame.
			this.CircleMask.transform.localScale += new Vector3(this.CircleMaskScale / this.FrameStep, this.CircleMaskScale / this.FrameStep, 0f);
			this.DDLight.LightRadius += this.LightRadius / this.FrameStep;
			this.DDLight.Rebuild();
			if (this.CircleMask.transform.localScale.x >= this.CircleMaskScale)
			{
				this.CircleMask.transform.localScale = new Vector3(this.CircleMaskScale, this.CircleMaskScale, 1f);
				this.DDLight.LightRadius = this.LightRadius;
				this.FLState = SkillSelfProtect.EFLState.LightStay;
				base.Invoke("LightToNone", this.LightStayDuration);
			}
		}
		if (this.FLState == SkillSelfProtect.EFLState.ScaleNone)
		{
			this.CircleMask.transform.localScale -= new Vector3(this.CircleMaskScale / this.FrameStep, this.CircleMaskScale / this.FrameStep, 0f);
			this.DDLight.LightRadius -= this.LightRadius / this.FrameStep;
			this.DDLight.Rebuild();
			// Shrinking from 0.5 by about 0.083 per frame reaches 0.1 or below after about five
			// frames; this threshold stays at 0.1 whatever CircleMaskScale is.
			if (this.CircleMask.transform.localScale.x <= 0.1f)
			{
				this.CircleMask.gameObject.SetActive(false);
				this.DDLight.gameObject.SetActive(false);
				this.FLState = SkillSelfProtect.EFLState.Idle;
				this.OnSkillEffectFinish();
			}
		}
	}
}
