using UnityEngine;

/// <summary>
/// The result of the run in progress.
/// </summary>
public class OnTheRunSingleRunMissions : MonoBehaviour
{
    protected static OnTheRunSingleRunMissions instance = null;
    public int CurrStars;
    public float realTotal_time;

    public static OnTheRunSingleRunMissions Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
}
