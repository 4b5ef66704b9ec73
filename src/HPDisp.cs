/*
 * Writes the player's HP as "current / max" into a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPDisp : MonoBehaviour
{
    public Text HPText;

    public void Refresh()
    {
        if (MonoSingleton<GamePlayCtrl>.Instance.Player == null)
        {
            return;
        }

        HPText.text = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP + " / " + MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP;
    }

    public void RefreshOnGameStart()
    {

        // At game start current HP is shown as the max value; unlike Refresh, Player is not
        // checked for null here.
        HPText.text = MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP + " / " + MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP;
    }
}
