using UnityEngine;

/// <summary>
/// Game time: seconds since the level started, and the master clock's delta of this frame.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public class TimeSource
    {
        public float DeltaTime;
    }

    protected static TimeManager instance = null;
    public float GameTime;
    public TimeSource MasterSource = new TimeSource();

    public static TimeManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        MasterSource.DeltaTime = Time.deltaTime;
        GameTime += Time.deltaTime;
    }
}
