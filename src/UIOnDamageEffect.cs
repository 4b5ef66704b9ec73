/*
 * Flashes a damage overlay by fading it to full alpha, then back to zero. It then resets the
 * colour to transparent white and hides the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIOnDamageEffect : MonoBehaviour {
	public Image Img;
	public float LightUpDuration=0.3f;
	public float LightDownDuration=1f;

    void Start() {
		if (Img == null ) {
			Img = GetComponent<Image>();
		}
    }

	public void ResetImg() {
		Img.color = new Color(1f, 1f, 1f, 0f);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The rise and fall times come from LightUpDuration and LightDownDuration, which default to
	/// 0.3 s and 1 s.
	/// </summary>
	public void DispOnDamage() {

		gameObject.SetActive(true);

		Img.DOFade(1f, LightUpDuration).OnComplete(() => {
			Img.DOFade(0f, LightDownDuration).OnComplete(() => {
				ResetImg();
			});
		});
	}

    void Update() {
        
    }
}
