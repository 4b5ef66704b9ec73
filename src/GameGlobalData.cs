using UnityEngine;

public class GameGlobalData
{
    /// <summary>
    /// Kept in PlayerPrefs, so the stars survive a restart.
    /// </summary>
    public static int StarAmount
    {
        get { return PlayerPrefs.GetInt("StarAmount", 0); }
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
