using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIOnCurseEffect : MonoBehaviour {
	public Image Img;
	public float LightUpDuration=0.3f;
	public float LightDownDuration=1f;

	public Tweener Tw;

	void Start() {
		if (Img == null) {
			Img = GetComponent<Image>();
		}
	}

	public void ResetImg() {
		// Alpha 0 keeps the next flash starting from invisible.
		Img.color = new Color(0.33f, 0.03f, 0.48f, 0f);
		gameObject.SetActive(false);
	}

	public void DispOnCurse() {
		gameObject.SetActive(true);

        // Rises to half alpha, then fades out and hides. Tw holds only the rise tween; a repeat
        // call first kills the tweens still running on the image.
        Img.DOKill();
        Tw = Img.DOFade(0.5f, LightUpDuration).OnComplete(() => {
			Img.DOFade(0f, LightDownDuration).OnComplete(() => {
				ResetImg();
			});
		});
	}

	void Update() {

	}
}
