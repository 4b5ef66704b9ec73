/*
 * Each time stars are earned, spawns a floating +amount row from a template and refreshes the
 * running total for the current play mode. A large single gain also triggers a burst effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMoneyStarDisp : MonoBehaviour {

	public UIMoneyStarDispRow Template;

	public Text TxtAmount;
	public GameObject MoneyStarBoom;

	public void DispGetMoneyStar(int amount) {
		GameObject go = Instantiate(Template.gameObject,this.transform);
		go.GetComponent<UIMoneyStarDispRow>().TxtAmount.text = "+" + amount;
		go.SetActive(true);

		RefreshMoneyToGet();
		// Only a single gain of 200 or more shows the burst, so 200 does and 199 does not.
		if(amount>=200)
        {
			ShowMoneyStarBoom();
		}
	}

	/// <summary>
	/// Reads the runtime star count from the active mode's controller. A mission with no current
	/// mission, or any other mode, leaves the text unchanged.
	/// </summary>
	public void RefreshMoneyToGet() {
		if(GamePlayCtrl.Instance.GamePlayMode ==GameDef.EGamePlayMode.Arcade) {
			TxtAmount.text = "" + GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;
		} else if(GamePlayCtrl.Instance.GamePlayMode ==GameDef.EGamePlayMode.Mission) {
			if (GamePlayCtrl.Instance.MissionMode.CurrMission!=null) {
				TxtAmount.text = "" + GamePlayCtrl.Instance.MissionMode.CurrMission.StarGotInRuntime;
			}
		}
        else if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless){
            TxtAmount.text = "" + GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime;
        }
    }

    public void ShowMoneyStarBoom()
    {
		MoneyStarBoom.SetActive(true);
	}

}
