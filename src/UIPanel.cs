using UnityEngine;

/// <summary>
/// Base of the canvas panels. A panel is open while its GameObject is active, so the OnEnable and
/// OnDisable overrides run on every open and close.
/// </summary>
public class UIPanel : MonoBehaviour
{
    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void OpenPanel()
    {
        gameObject.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Redraws the panel's contents; opening does not call it.
    /// </summary>
    public virtual void RefreshPanel()
    {
    }

    /// <summary>
    /// Closes and opens again, so everything the panel draws on enable is drawn anew (e.g. after a
    /// language change).
    /// </summary>
    public void FlashReopenPanel()
    {
        ClosePanel();
        OpenPanel();
    }
}
