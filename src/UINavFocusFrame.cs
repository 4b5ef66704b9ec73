/*
 * Holds a UISeqController reference and a 2D offset as inspector fields.
 */
using UnityEngine;

public class UINavFocusFrame : MonoBehaviour
{
    public UISeqController SeqController;
    public Vector2 Offset;

    private void Update()
    {
    }
}
