/*
 * Tab control for the unlock panel. Selecting the tab head named "Skills" or "Abilities" switches
 * the panel's content, and the first tab is selected again on Start and each time the object is
 * enabled.
 */
using UnityEngine;


public class UIUnlockTypeCtrl : UITabCtrl
{
	protected override void Start()
	{
		base.Start();

		
		if(TabHeads.Length > 0)
		{
			OnHeadSelected( TabHeads[0] );
		}
	}
    protected void OnEnable()
    {
        
        if(TabHeads.Length > 0)
		{
			OnHeadSelected( TabHeads[0] );
		}
    }
	public override void OnHeadSelectedDo( UITabHead tabHead)
	{
		
		if(tabHead.gameObject.name == "Skills")
		{
			MonoSingleton<UICanvas>.Instance.PanelUnlock.ShowAsSkillUnlock();
		}
		else if(tabHead.gameObject.name == "Abilities")
		{
			MonoSingleton<UICanvas>.Instance.PanelUnlock.ShowAsAbilityUnlock();
		}
	}
}
