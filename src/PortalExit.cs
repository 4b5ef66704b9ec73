using UnityEngine;

/// <summary>
/// Only holds the exit Wrap transform whose rotation entries copy.
/// </summary>
public class PortalExit : MonoBehaviour
{
    public Transform Wrap;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
