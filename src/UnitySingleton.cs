using UnityEngine;

/// <summary>
/// The one live instance of T in the scene, registered when it wakes.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T GetInstance => _instance ? _instance : null;

    public static T GetOrCreateInstance => GetInstance ?? new GameObject(typeof(T).Name).AddComponent<T>();

    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
        _instance = this as T;
    }
}
