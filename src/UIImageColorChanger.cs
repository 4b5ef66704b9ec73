using UnityEngine;
using DG.Tweening;

using UnityEngine.UI;

public class UIImageColorChanger : MonoBehaviour 
{
	public Image Img;
	public Color EndColor;
	public float Duration;
	public bool WithLoop;
	public bool DoOnAwake = true;
	// Use this for initialization
	void Start () {
		if(Img == null)
		{
			Img = GetComponent<UnityEngine.UI.Image>();
			OnEnable();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Img is looked up in Start, which runs after the first OnEnable. If it is not set in the
	/// Inspector, the first enable tweens nothing and Start calls OnEnable once Img is found.
	/// </summary>
	public void OnEnable()
	{
		
		if(Img == null)
		{
			return;
		}
		if(DoOnAwake)
		{
			if(WithLoop)
			{
				// -1 loops with Yoyo fades to EndColor and back indefinitely, on unscaled time.
				Img.DOColor(EndColor, Duration).SetUpdate(true)
				.SetLoops(-1, LoopType.Yoyo);
			}
			else
			{
				Img.DOColor(EndColor, Duration).SetUpdate(true);
			}
		}
	}
}
