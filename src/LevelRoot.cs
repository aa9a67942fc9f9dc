using UnityEngine;

/// <summary>
/// The root of the level; a message broadcast from it reaches everything in the level.
/// </summary>
public class LevelRoot : MonoBehaviour
{
    protected static LevelRoot instance = null;

    public static LevelRoot Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
}
