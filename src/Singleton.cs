using UnityEngine;

/// <summary>
/// The scene's T, made when the scene has none.
/// </summary>
public static class Singleton<T> where T : Component, new()
{
    public static T Instance => Object.FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
}
