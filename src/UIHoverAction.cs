/*
 * Receives pointer-enter events from the EventSystem and exposes an OnHover event that can be set
 * in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UIHoverAction : MonoBehaviour, IPointerEnterHandler{
	[System.Serializable]
	public class HoverActionEvent : UnityEvent{
	}
	public HoverActionEvent OnHover;

	public void OnPointerEnter(PointerEventData eventData)
	{
	}
}
