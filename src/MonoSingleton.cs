using UnityEngine;

/// <summary>
/// Gives the scene's one T through Instance. It is looked up on first use, so subclasses keep
/// their own Awake; after a scene load has destroyed the kept one, the next use finds the new one.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // A destroyed instance compares equal to null, so it is looked up again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
