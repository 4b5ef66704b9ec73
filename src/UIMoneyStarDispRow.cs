/*
 * Animates a spawned +amount row. It fades the icon and text in over 0.2 s, then after 0.5 s it
 * moves the row to anchored Y 30 and fades it out over 0.6 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIMoneyStarDispRow : MonoBehaviour {

	public Image Icon;
	public Text TxtAmount;

	void Start() {
		Icon.DOColor(new Color(Icon.color.r, Icon.color.g, Icon.color.b, 1f), 0.2f);
		TxtAmount.DOColor(new Color(TxtAmount.color.r, TxtAmount.color.g, TxtAmount.color.b, 1f), 0.2f);

		GetComponent<RectTransform>().DOAnchorPosY(30f, 0.6f).SetDelay(0.5f);
		Icon.DOColor(new Color(Icon.color.r, Icon.color.g, Icon.color.b, 0f), 0.6f).SetDelay(0.5f);
		// The row destroys itself when the text fade-out completes, about 1.1 s after Start.
		TxtAmount.DOColor(new Color(TxtAmount.color.r, TxtAmount.color.g, TxtAmount.color.b, 0f), 0.6f).SetDelay(0.5f).OnComplete(() => {
			Destroy(gameObject);
		});
	}

	void Update() {

	}
}
