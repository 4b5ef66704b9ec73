using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Animator CamerShakeAnimator;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The animator controller must define a trigger named "CameraShakeTrigger".
    /// </summary>
    public void ShakeCamera()
    {
        CamerShakeAnimator.SetTrigger("CameraShakeTrigger");
    }

}
