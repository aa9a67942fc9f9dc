using UnityEngine;

/// <summary>
/// The live object of type T in the scene, looked up again once the one it had is destroyed.
/// </summary>
public static class Manager<T> where T : Object
{
    static T instance;

    public static T Get()
    {
        if (!instance)
            instance = Object.FindObjectOfType<T>();
        return instance;
    }
}
