/*
 * A thin static wrapper over ObscuredPrefs from the anti-cheat library. Every getter and setter
 * forwards to the same-named ObscuredPrefs call with unchanged arguments. When the shared UseDebug
 * flag is on, each call also writes its key and value to the Unity console: getters log after
 * reading, setters before writing.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using UnityEngine;

/// <summary>
/// 存檔的包裝類別
/// </summary>
public class GameSave
{
    /// <summary>
    /// Every method reads this process-wide switch. It defaults to false, so logging stays off
    /// until something sets it.
    /// </summary>
    public static bool UseDebug;

    #region ObscuredPrefs

    public static int GetInt(string key)
    {
        // Without a default argument, a missing key yields whatever default ObscuredPrefs uses for
        // ints. Use the two-argument overload when a specific fallback matters.
        int iRtn = ObscuredPrefs.GetInt(key);
        if (UseDebug)
        {
            // The logged value is the one returned by ObscuredPrefs, so turning on UseDebug prints
            // stored values as readable text in the log.
            Debug.Log("[GameSave]GetInt:" + key + "=" + iRtn);
        }
        return iRtn;
    }

    public static int GetInt(string key, int defaultVal)
    {
        int iRtn = ObscuredPrefs.GetInt(key, defaultVal);
        if (UseDebug)
        {
            Debug.Log("[GameSave]GetInt:" + key + "=" + iRtn);
        }
        return iRtn;
    }

    public static float GetFloat(string key)
    {
        float fRtn = ObscuredPrefs.GetFloat(key);
        if (UseDebug)
        {
            Debug.Log("[GameSave]GetFloat:" + key + "=" + fRtn);
        }
        return fRtn;
    }

    public static float GetFloat(string key, float defaultVal)
    {
        float fRtn = ObscuredPrefs.GetFloat(key, defaultVal);
        if (UseDebug)
        {
            Debug.Log("[GameSave]GetFloat:" + key + "=" + fRtn);
        }
        return fRtn;
    }

    public static string GetString(string key)
    {
        string sRtn = ObscuredPrefs.GetString(key);
        if (UseDebug)
        {
            Debug.Log("[GameSave]GetString:" + key + "=" + sRtn);
        }
        return sRtn;
    }

    public static string GetString(string key, string defaultVal)
    {
        string sRtn = ObscuredPrefs.GetString(key, defaultVal);
        if (UseDebug)
        {
            Debug.Log("[GameSave]GetString:" + key + "=" + sRtn);
        }
        return sRtn;
    }

    public static void SetInt(string key, int val)
    {
        if (UseDebug)
        {
            Debug.Log("[GameSave]SetInt:" + key + "=" + val);
        }

        ObscuredPrefs.SetInt(key, val);
    }

    public static void SetFloat(string key, float val)
    {
        if (UseDebug)
        {
            Debug.Log("[GameSave]SetFloat:" + key + "=" + val);
        }

        ObscuredPrefs.SetFloat(key, val);
    }

    public static void SetString(string key, string val)
    {
        if (UseDebug)
        {
            Debug.Log("[GameSave]SetString:" + key + "=" + val);
        }

        ObscuredPrefs.SetString(key, val);
    }

    public static void DeleteAll()
    {
        if (UseDebug)
        {
            Debug.Log("[GameSave] DeleteAll");
        }

        // The wrapper keeps no list of keys, so what gets cleared is exactly what
        // ObscuredPrefs.DeleteAll clears.
        ObscuredPrefs.DeleteAll();
    }

    #endregion
}
