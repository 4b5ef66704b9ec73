/*
 * Static screen checks: the physical diagonal comes from pixel size and dpi, a diagonal of 7.2
 * inches or more counts as a tablet, and a tablet whose width-to-height ratio is under 1.5 counts
 * as square.
 */
using UnityEngine;

public class UITabletDispCtrl :MonoBehaviour
{
	public static  float DeviceDiagonalSizeInInches ()
	{
		// Screen.dpi is 0 where it cannot be determined; the size is then unknown and reported as 0.
		if (Screen.dpi <= 0)
		{
			return 0;
		}
		float screenWidth = Screen.width / Screen.dpi;
		float screenHeight = Screen.height / Screen.dpi;
		// For example, 1536x2048 at 264 dpi gives 5.82 by 7.76 inches, for a diagonal of about
		// 9.7.
		float diagonalInches = Mathf.Sqrt (Mathf.Pow (screenWidth, 2) + Mathf.Pow (screenHeight, 2));

		Debug.Log ("Getting device inches: " + diagonalInches);

		return diagonalInches;
	}

	public static bool IsTablet ()
	{
		bool bIsTablet = false;

		// An unknown dpi gives a diagonal of 0, so that device is never treated as a tablet.
		if (DeviceDiagonalSizeInInches () >= 7.2f)
		{
			bIsTablet = true;
		}

		return bIsTablet;
	}

    public static bool IsSquareTablet()
    {
        bool bIsSqureTablet = false;

        // Any portrait screen has a ratio below 1, so only the tablet test decides for portrait
        // screens.
        float resWidthDivHeight = (float)Screen.width / Screen.height;

        if (resWidthDivHeight < 1.5f && IsTablet())
        {
            bIsSqureTablet = true;
        }

        return bIsSqureTablet;
    }

}
