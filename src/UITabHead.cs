using UnityEngine;

/// <summary>
/// One head of a UITabCtrl. The controller runs its effects when the head is selected.
/// </summary>
public class UITabHead : MonoBehaviour
{
    /// <summary>
    /// Runs when this head becomes the selected one.
    /// </summary>
    public virtual void RunTabEffect()
    {
    }

    /// <summary>
    /// Runs when this head is selected while already selected.
    /// </summary>
    public virtual void RunTabSelectAgainEffect()
    {
    }
}
