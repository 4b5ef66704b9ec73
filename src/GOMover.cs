/*
 * Moves the assigned GameObject's world position up or down by VerticalOffset units on each call.
 */
using UnityEngine;

public class GOMover : MonoBehaviour
{
    public GameObject GO;
    public float VerticalOffset = 1f;
    public void MoveUp()
    {
        GO.transform.position += new Vector3(0f, VerticalOffset, 0f);
    }
    public void MoveDown()
    {
        GO.transform.position += new Vector3(0f, -VerticalOffset, 0f);
    }
}
