/*
 * Turns pointer presses on a UI element into long-press events: a press starts a timer, Update
 * fires the start event once the threshold passes and then a duration event every frame, and
 * release or exit ends it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LongPressEventTrigger : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// Seconds held before the long press starts; at 0.01 a press at t=2.00 fires on the first
    /// frame after t=2.01.
    /// </summary>
    public float durationThreshold = 0.01f;

    public UnityEvent OnLongPressStart = new UnityEvent();
    public UnityEvent OnLongPressDuration = new UnityEvent();
    public UnityEvent OnLongPressEnd = new UnityEvent();

    private bool isPointerDown = false;
    private bool longPressTriggered = false;
    private float timePressStarted;

    private void Update()
    {
        if (isPointerDown)
        {
            if (!longPressTriggered)
            {
                if (Time.time - timePressStarted > durationThreshold)
                {
                    longPressTriggered = true;

                    // Start and the first duration event fire in the same frame.
                    OnLongPressStart.Invoke();
                    OnLongPressDuration.Invoke();
                }
            }
            else
            {
                OnLongPressDuration.Invoke();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
    }

    /// <summary>
    /// Entering the button counts as a press only while a button or finger is held.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!eventData.eligibleForClick)
        {
            return;
        }
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        // End fires on every release, even if the threshold was never reached.
        OnLongPressEnd.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isPointerDown = false;
        OnLongPressEnd.Invoke();
    }
}
