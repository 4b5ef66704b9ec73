#if !UNITY_WEBGL
using UnityEngine;
#endif

public abstract class Singleton<T> 
    where T : class, new()
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = new T();
            return _instance;
        }
    }

    protected Singleton() { }
}
