using UnityEngine;

/// <summary>
/// The run: the car in use, the direction flags that the remote's keys set for gameplay, the stage
/// checks that the store uses, and the end of the run.
/// </summary>
public class OnTheRunGameplay : MonoBehaviour
{
    /// <summary>
    /// In the order of the saved "selcat" index.
    /// </summary>
    public enum CarId
    {
        jett,
        dizzy,
        donnie,
        jerome,
        albert,
        bello,
        mira,
        paul,
        badJett
    }

    protected static OnTheRunGameplay instance = null;

    public bool sdkLeftDownFlag;
    public bool sdkLeftUpFlag;
    public bool sdkRightDownFlag;
    public bool sdkRightUpFlag;
    public bool GameOver = false;

    public static OnTheRunGameplay Instance
    {
        get { return instance; }
    }

    public CarId CurrentCarId
    {
        get { return (CarId)EncryptedPlayerPrefs.GetInt("selcat", 0); }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The stage number n of the "LevelStars_n" keys.
    /// </summary>
    public int EnvironmentIdx(OnTheRunEnvironment.Environments env)
    {
        return (int)env;
    }

    /// <summary>
    /// A stage is unlocked once stars are saved for it.
    /// </summary>
    public bool isLevelUnlocked(int levelIdx)
    {
        return PlayerPrefs.HasKey("LevelStars_" + levelIdx);
    }

    /// <summary>
    /// Broadcast from LevelRoot when the run ends.
    /// </summary>
    void OnTimeEnded()
    {
        GameOver = true;
    }
}
