using UnityEngine;

/* 
 * This component is to update Joystick and buttons pos for some screen aspect rate
 */
public class PhoneMatch : MonoBehaviour {

    public RectTransform JoystickAnchor;
    public RectTransform ButtonsAnchor;

    // Use this for initialization
    void Start ()
    {
        //左移遥感控制器和跳跃、技能按钮，防止被iphoneX的摄像头黑边挡住
        Resolution[] rs = Screen.resolutions;

        // For example, 2436:1125 gives about 2.17 and takes the first branch, while a 16:9 screen
        // gives about 1.78.
        float aspectRate = (float)Screen.width / Screen.height;
        Debug.Log("screen rate = " + aspectRate + "(" + Screen.width + ":" + Screen.height + ")");

        //iphoneX
        if (aspectRate > 2.1f)
        {
            // These offsets add to the scene positions, so they rely on Start running once per
            // instance.
            JoystickAnchor.anchoredPosition += new Vector2(-100.0f, 0.0f);
            ButtonsAnchor.anchoredPosition += new Vector2(100.0f, 0.0f);
        }
        //iphone 6-7-8
        else if (Screen.width == 1334 && Screen.height == 750)
        {
            JoystickAnchor.anchoredPosition += new Vector2(35.0f, 0.0f);
        }

    }
}
