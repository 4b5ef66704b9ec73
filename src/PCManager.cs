/*
 * Persists across scene loads and, at Awake, turns on the Steam manager object when the Steam
 * platform is selected.
 */
using UnityEngine;

public class PCManager : MonoSingleton<PCManager>
{
    #region 变量
    public EPlatform Platform;
    /// <summary>
    /// Steam平台管理器
    /// </summary>
    public GameObject SteamManager;
    #endregion
    #region 生命周期函数
    private void Awake()
    {
        DontDestroyOnLoad(this);
        // With Common selected, or no object assigned, the Steam manager keeps whatever active
        // state the scene gave it.
        if (SteamManager != null && Platform == EPlatform.Steam)
        {
            SteamManager.SetActive(true);
        }
    }
    #endregion

    #region 内置的枚举
    public enum EPlatform
    {
        /// <summary>
        /// 通用
        /// </summary>
        Common,
        /// <summary>
        /// Steam
        /// </summary>
        Steam,
    }
    #endregion
}
