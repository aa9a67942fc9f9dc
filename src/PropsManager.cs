/*
 * Adds to the prop counts that the player keeps in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// The player's props, saved as "props_&lt;type&gt;".
/// </summary>
public class PropsManager : MonoBehaviour
{
    public enum propsType
    {
        PROTECT,
        TRANSFORM,
        TURBO,
        HEART,
        REVIVE
    }

    protected static PropsManager instance = null;

    public static PropsManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void AddProps(propsType type, int amount)
    {
        // For example, AddProps(TURBO, 2) raises "props_TURBO" by two, counting from zero when the
        // key is unset.
        string key = "props_" + type;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
    }
}
