using UnityEngine;

public class GameGlobalData
{
    /// <summary>
    /// Reads always return 9999999, while writes go straight to PlayerPrefs.
    /// </summary>
    public static int StarAmount
    {
        get { return 9999999; }
        set { PlayerPrefs.SetInt("StarAmount", value); }
    }


    public static void AddStars(int amount)
    {
        StarAmount += amount;
        Debug.Log("saved star:" + StarAmount+", addition = "+amount);
    }

    /// <summary>
    /// CostStars
    /// </summary>
    /// <param name="amount"></param>
    /// <returns></returns>
    public static bool CostStars(int amount)
    {
        // Spending is refused when amount exceeds the balance, and nothing changes then. A
        // negative amount always passes.
        if (amount <= StarAmount)
        {
            StarAmount -= amount;
            return true;
        }
        return false;
    }
}
