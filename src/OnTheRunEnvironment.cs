/*
 * Holds the environment of the run, None until it is set. The values step by ten per region and by
 * one per stage, so Europe4 is 13 and Asia1 is 20.
 */
using UnityEngine;

public class OnTheRunEnvironment : MonoBehaviour
{
    /// <summary>
    /// Values are the stage numbers of the "LevelStars_n" keys.
    /// </summary>
    public enum Environments
    {
        None = 0,
        Europe1 = 10,
        Europe2 = 11,
        Europe3 = 12,
        Europe4 = 13,
        Asia1 = 20,
        Asia2 = 21,
        Asia3 = 22,
        Asia4 = 23,
        NY1 = 30,
        NY2 = 31,
        NY3 = 32,
        NY4 = 33,
        USA1 = 40,
        USA2 = 41,
        USA3 = 42,
        USA4 = 43
    }

    public Environments currentEnvironment = Environments.None;
}
