/*
 * On each reuse, after the base reset, the bullet is activated and its x and y scale are set to
 * ScaleBegin. DOTween then grows the scale to ScaleEnd over Duration seconds, 0.1 to 0.5 in 0.3
 * seconds by default, while z stays at 1.
 */
using UnityEngine;
using DG.Tweening;

public class AutoScaleBullet : Bullet
{

    public float ScaleBegin = 0.1f;
    public float ScaleEnd = 0.5f;
    public float Duration = 0.3f;

    protected override void Awake()
    {
        base.Awake();
    }

    public void StartScale()
    {
        this.gameObject.SetActive(true);
        transform.localScale = new Vector3(ScaleBegin, ScaleBegin, 1);
        transform.DOScale(new Vector3(ScaleEnd, ScaleEnd, 1), Duration).OnComplete(HideSelf);
    }

    public void HideSelf()
    {

    }

    public override void ReuseReset()
    {
        base.ReuseReset();
        StartScale();
    }
}
