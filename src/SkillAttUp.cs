/*
 * Each cast counts a layer in LayerCnt, adds UpAttPercent to the gun package's attack bonus,
 * refreshes the panel's layer display and, if the main camera has a CameraFilterCtrl, adds noise
 * scaled by the layer count, then finishes at once.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillAttUp : Skill
{
	public ObscuredFloat UpAttPercent = 0.01f;

	public ObscuredInt LayerCnt = 0;

	public float GetUpAttPercent()
	{
		return this.UpAttPercent;
	}

	public override void RunSkillEffect()
	{
		this.LayerCnt++;
		MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.AddAttUpPercent(this.UpAttPercent);
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshAttUpLayer();
		CameraFilterCtrl cameraFilter = UnityEngine.Camera.main.GetComponent<CameraFilterCtrl>();
		if (cameraFilter != null)
		{
			float noise = 0.1f;
			// Later matches overwrite earlier ones, so 5 layers give 0.1, 35 give 35 × 0.02 = 0.7,
			// and 250 give 25, which is capped to 20.
			if (this.LayerCnt > 10)
			{
				noise = this.LayerCnt * 0.01f;
			}
			if (this.LayerCnt > 30)
			{
				noise = this.LayerCnt * 0.02f;
			}
			if (this.LayerCnt > 40)
			{
				noise = this.LayerCnt * 0.03f;
			}
			if (this.LayerCnt > 50)
			{
				noise = this.LayerCnt * 0.04f;
			}
			if (this.LayerCnt > 60)
			{
				noise = this.LayerCnt * 0.05f;
			}
			if (this.LayerCnt > 70)
			{
				noise = this.LayerCnt * 0.06f;
			}
			if (this.LayerCnt > 80)
			{
				noise = this.LayerCnt * 0.07f;
			}
			if (this.LayerCnt > 100)
			{
				noise = this.LayerCnt * 0.1f;
			}
			if (noise >= 20f)
			{
				noise = 20f;
			}
			cameraFilter.AddNoiseEffect(noise);
		}
		base.OnSkillEffectFinish();
	}
}
