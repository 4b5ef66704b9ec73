/*
 * Each time the object is enabled, it deactivates itself DelaySec seconds later.
 */
using UnityEngine;

public class SelfDelayHide : MonoBehaviour
{
    public float DelaySec = 1f;


    public void OnEnable()
    {
        Invoke("HideMe", DelaySec);
    }


    public void HideMe()
    {
      gameObject.SetActive(false);
    }
}
