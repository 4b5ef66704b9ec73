/*
 * Shows a rating prompt unless it was put off for this run, kept only in ThisRunShow, or turned
 * off for good, saved as 1 under _neverShowKey.
 */
using UnityEngine;

public class RateCtrl : MonoBehaviour {

	public GameObject Buttons;

    public bool ThisRunShow = true;

    string _neverShowKey = "RateNeverShow";
    string _hasRatedKey = "RateOK"; // not used

	public void CheckAndPopRate()
	{
        if (ThisRunShow && GameSave.GetInt(_neverShowKey, 0) == 0)
        {
            this.gameObject.SetActive(true);
            Buttons.SetActive(true);
        }
    }

	public void SetNeverShow()
	{
        GameSave.SetInt(_neverShowKey, 1);
        this.gameObject.SetActive(false);
    }

	public void SetLaterShow()
	{
        ThisRunShow = false;
        this.gameObject.SetActive(false);
    }

}
