/*
 * Makes this object pulse endlessly toward 0.85 scale over 0.8 seconds, even while the game is
 * paused.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class JumpBtn : MonoBehaviour
{
	// Use this for initialization
	public void Start () {
		ShortcutExtensions.DOScale(transform, 0.85f, 0.8f).SetUpdate(true).SetLoops(-1);
	}
}
