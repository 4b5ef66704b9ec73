using CodeStage.AntiCheat.ObscuredTypes;

public class SkillAttUp : Skill
{
	public ObscuredFloat UpAttPercent = 0.01f;

	public ObscuredInt LayerCnt = 0;

	public float GetUpAttPercent()
	{
		return (float)this.UpAttPercent;
	}

	public override void RunSkillEffect()
	{
		// Each run adds one more layer of the same percent to the gun package, so the boost grows
		// with every activation.
		this.LayerCnt++;
		MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.AddAttUpPercent((float)this.UpAttPercent);
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshAttUpLayer();
		CameraFilterCtrl component = UnityEngine.Camera.main.GetComponent<CameraFilterCtrl>();
		if (component != null)
		{
			// Later checks overwrite earlier ones, so the highest band passed sets the rate. For
			// example, 5 layers give 0.1, 11 give 0.11, 31 give 0.62 and 101 give 10.1.
			float num = 0.1f;
			if (this.LayerCnt > 10)
			{
				num = (float)this.LayerCnt * 0.01f;
			}
			if (this.LayerCnt > 30)
			{
				num = (float)this.LayerCnt * 0.02f;
			}
			if (this.LayerCnt > 40)
			{
				num = (float)this.LayerCnt * 0.03f;
			}
			if (this.LayerCnt > 50)
			{
				num = (float)this.LayerCnt * 0.04f;
			}
			if (this.LayerCnt > 60)
			{
				num = (float)this.LayerCnt * 0.05f;
			}
			if (this.LayerCnt > 70)
			{
				num = (float)this.LayerCnt * 0.06f;
			}
			if (this.LayerCnt > 80)
			{
				num = (float)this.LayerCnt * 0.07f;
			}
			if (this.LayerCnt > 100)
			{
				num = (float)this.LayerCnt * 0.1f;
			}
			// The noise is capped at 20, which is first reached at 200 layers (200 × 0.1).
			if (num >= 20f)
			{
				num = 20f;
			}
			component.AddNoiseEffect(num);
		}
		base.OnSkillEffectFinish();
	}
}
