/*
 * Tab control for the upgrade panel. The first tab is selected on Start, and tab heads named
 * "Skills" or "Abilities" switch the panel's content.
 */
using UnityEngine;


public class UIUpgradeTypeCtrl : UITabCtrl
{
	protected override void Start()
	{
		base.Start();
		OnHeadSelected( TabHeads[0] );
	}
	public override void OnHeadSelectedDo( UITabHead tabHead)
	{
		
		
		if(tabHead.gameObject.name == "Skills")
		{
			MonoSingleton<UICanvas>.Instance.PanelUpgrade.ShowAsSkillUpgrade();
		}
		else if(tabHead.gameObject.name == "Abilities")
		{
			MonoSingleton<UICanvas>.Instance.PanelUpgrade.ShowAsAbilityUpgrade();
		}
	}
}
