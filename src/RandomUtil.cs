/*
 * Static random helpers built on UnityEngine.Random. Its integer Range excludes the upper bound,
 * and the integer helpers here rely on that.
 */
using UnityEngine;

/// <summary>
/// 隨機函式
/// </summary>
public class RandomUtil
{
    public static bool RandomBool()
    {
        if (UnityEngine.Random.Range(0, 2) == 0)
            return true;
        return false;
    }

    /// <summary>
    /// 隨機0到max的數值
    /// </summary>
    /// <param name="max">0到max</param>
    /// <param name="includeMax">包含max這個數值</param>
    /// <returns></returns>
    public static int RandomIdx(int max, bool includeMax = false)
    {
        int toCheckMax = max;
        if (includeMax)
        {
            toCheckMax = toCheckMax + 1;
        }

        if (toCheckMax <= 0)
        {
            // Non-positive bounds return 0 instead of calling Range, for example max 0 without
            // includeMax, or max -1 with it.
            return 0;
        }

        // max 5 yields 0 to 4, or 0 to 5 with includeMax.
        return UnityEngine.Random.Range(0, toCheckMax);
    }

    /// <summary>
    /// 依權重來回傳隨機到的Index
    /// </summary>
    /// <param name="weights">權重們</param>
    /// <returns></returns>
    public static int RandomIdxUseWeight(int[] weights)
    {
        if (weights == null || weights.Length == 0)
            return -1;

        int total = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            total += weights[i];
        }

        // Weights {1, 3} give a total of 4. A value of 0.6 makes pivot 2.4, which is not below 1,
        // so it drops to 1.4; that is below 3, so index 1 is returned.
        float pivot = UnityEngine.Random.value * total;
        for (int i = 0; i < weights.Length; i++)
        {
            if (pivot < weights[i])
                return i;
            pivot -= weights[i];
        }

        // Random.value can be exactly 1, which makes pivot equal the total and fails every check,
        // so this line returns the last index.
        return weights.Length - 1;
    }

    public static void Shuffle (int[] deck)
    {
        for (int i = 0; i < deck.Length; i++)
        {
            int temp = deck[i];
            // Picking from i through the end, inclusive, gives every ordering an equal chance.
            int randomIndex = UnityEngine.Random.Range(i, deck.Length);
            deck[i] = deck[randomIndex];
            deck[randomIndex] = temp;
        }
    }
}
