/*
 * A static text lookup for two languages. A JSON resource holding parallel Key, Chinese and
 * English arrays is loaded into one dictionary under keys shaped like key__Chinese. On first use,
 * GetLanText loads the data, picks the cached or saved language, and fills numbered placeholders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用於多國語系的類別 (Json版)
/// </summary>
public class JsonLocalization
{
    [Serializable]
    public class TempLoadColsInfo
    {
        public string[] Key;
        public string[] Chinese;
        public string[] English;
    }

    protected static Dictionary<string, string> _dict;

    public static string DefaultLan = "Chinese";
    protected static string _currentLan = "";

    public static void LoadAndInit()
    {
        _dict = new Dictionary<string, string>();

        TempLoadColsInfo cols = JsonUtility.FromJson<TempLoadColsInfo>((Resources.Load("Localization/LocalizationJson") as TextAsset).text);
        // The loop walks Key only, so Chinese and English must be at least as long, and
        // Dictionary.Add throws if the same key appears twice.
        for (int i = 0; i < cols.Key.Length; i++)
        {
            string chineseKey = cols.Key[i] + "__Chinese";
            _dict.Add(chineseKey, cols.Chinese[i]);

            string englishKey = cols.Key[i] + "__English";
            _dict.Add(englishKey, cols.English[i]);
        }
    }

    public static void ResetCurrentLan()
    {
        _currentLan = GameSave.GetString("LocalizationLanguage", DefaultLan);
    }

    public static string GetUseLan()
    {
        // An empty value means the language has not been read yet. After the first read, the saved
        // setting is not consulted again until ResetCurrentLan or SetUseLan runs.
        if (string.IsNullOrEmpty(_currentLan))
            _currentLan = GameSave.GetString("LocalizationLanguage", DefaultLan);

        return _currentLan;
    }

    public static void SetUseLan(string lan)
    {
        _currentLan = lan;
        GameSave.SetString("LocalizationLanguage", lan);
    }

    public static string GetLanText(string key, params string[] replaceParams)
    {
        if (_dict == null)
            LoadAndInit();

        key = key.Trim();
        // Only Chinese and English entries exist, so any other language misses every key and
        // always gets the fallback text.
        string theKey = key + "__" + GetUseLan();
        if (_dict.ContainsKey(theKey))
        {
            string retDef = _dict[theKey];

            if (replaceParams != null)
            {
                for (int i = 0; i < replaceParams.Length; i++)
                {
                    if (replaceParams[i] == null)
                        continue;

                    // Placeholders are {{0}}, {{1}} and so on, by argument position: "Kill {{0}}
                    // foes" with "5" becomes "Kill 5 foes". A null argument leaves its placeholder
                    // in place.
                    retDef = retDef.Replace("{{" + i + "}}", replaceParams[i]);
                }
            }

            return retDef;
        }
        else
            return "_null_";
    }
}
