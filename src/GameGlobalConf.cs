/*
 * Caches the auto-aim setting from GameSave on first read, where -1 marks it as not yet loaded and
 * the default is 0, and writes every change straight back.
 */
using UnityEngine;

public class GameGlobalConf
{
    static protected int _autoAim = -1;

    public static int AutoAim
    {
        get
        {
            if (_autoAim == -1)
            {
                _autoAim = GameSave.GetInt("AutoAim",0);
            }
            return _autoAim;
        }
        set
        {
            _autoAim = value;
            GameSave.SetInt("AutoAim", value);
        }
    }
}
