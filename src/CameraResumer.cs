/*
 * Records the main camera's position in Start, then on every frame in which DOTween reports no
 * playing tween targeting Camera.main, snaps the camera back to it, undoing offsets left by
 * effects such as shakes.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 相機震動恢復組件
/// </summary>
public class CameraResumer : MonoBehaviour
{
    protected float _goodX;
    protected float _goodY;
    protected float _goodZ;

    // Use this for initialization
    public void Start()
    {
        _goodX = Camera.main.transform.position.x;
        _goodY = Camera.main.transform.position.y;
        _goodZ = Camera.main.transform.position.z;
    }

    // Update is called once per frame
    private void Update()
    {
        if (DOTween.TweensByTarget(Camera.main, true) == null)
        {
            Vector3 goodPos = new Vector3(_goodX, _goodY, _goodZ);
            if (Camera.main.transform.position != goodPos)
                Camera.main.transform.position = goodPos;
        }
    }
}
