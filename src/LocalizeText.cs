/*
 * Fills a Text with the localized string for its key each time the object is enabled, finding the
 * Text on itself if unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeText : MonoBehaviour
{
    public Text Txt;
    public string LocalizationKey;

    protected void Awake()
    {
        if (Txt == null)
        {
            Txt = GetComponent<Text>();
        }
    }

    protected void OnEnable()
    {
        if (string.IsNullOrEmpty(LocalizationKey) == false)
        {
            Txt.text = JsonLocalization.GetLanText(LocalizationKey);
        }
    }
}
