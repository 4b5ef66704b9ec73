/*
 * Handles the no-ads purchase panel: on success it waits 0.5 s, saves the purchase, hides the main
 * panel's no-ads button, shows a thanks alert and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePurchaseCtrl : MonoBehaviour
{
    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void OnPurchaseSuccess()
    {
        Invoke("DoOnPurchaseSuccess", 0.5f);
    }

    void DoOnPurchaseSuccess()
    {
        ADUtil.SaveNoAdsPurchased();
        MonoSingleton<UICanvas>.Instance.PanelMain.HideNoAdBtn();

        MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("thanks_for_purchase"), 2.2f);

        Close();
    }

    public void OnPurchaseFail()
    {
    }
}
