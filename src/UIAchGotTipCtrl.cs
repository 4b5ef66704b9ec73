/*
 * Clones ItemTmplt under this transform, activates the clone and passes the achievement to its
 * UIAchGotTipItem. Each call adds a new clone.
 */
using UnityEngine;

public class UIAchGotTipCtrl : MonoBehaviour
{
    // 预制
    public UIAchGotTipItem ItemTmplt;

    public void ShowAchGot(GameAchievementBase item)
    {
        GameObject go = GameObject.Instantiate<GameObject>(ItemTmplt.gameObject, this.transform);
        go.SetActive(true);
        go.GetComponent<UIAchGotTipItem>().DispAchievementItem(item);
    }
}
