/*
 * Animates a pooled effect each time it is enabled. It resets to white at 0.4 scale and grows to
 * full size in 0.3 s. It then rises one unit while its colour turns red over 0.7 s, after which it
 * returns itself to its pool; without a SpriteRenderer it never recycles.
 */
using DG.Tweening;
using UnityEngine;


public class SekiroFX : MonoBehaviour
{
	public void OnEnable()
	{
		SpriteRenderer sr = base.GetComponent<SpriteRenderer>();
		if (sr != null)
		{
			sr.color = Color.white;
		}
		base.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		base.transform.DOScale(1f, 0.3f).OnComplete(delegate
		{
			this.transform.DOMoveY(this.transform.position.y + 1f, 0.3f, false);
			if (sr != null)
			{
				sr.DOColor(Color.red, 0.7f).OnComplete(new TweenCallback(this.Recycle));
			}
		});
	}

	public void Recycle()
	{
		PoolItemTag poolTag = base.GetComponent<PoolItemTag>();
		if (poolTag != null)
		{
			poolTag.RecycleMe();
		}
	}
}
