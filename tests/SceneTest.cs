using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the start's scene over an empty save and drives it as the start does: frames,
/// the scripts' own methods and taps. What the scene prints is kept in output.
/// </summary>
public abstract class SceneTest
{
    protected const float FrameTime = 1f / 30;
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    // Saved values are set before this, as a saved game is there before the scene loads.
    protected static void Build()
    {
        Scene.Build();
        Engine.Step(FrameTime);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Step(FrameTime);
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    // sdkLeftDownFlag, sdkLeftUpFlag, sdkRightDownFlag, sdkRightUpFlag.
    protected static bool[] Flags()
    {
        OnTheRunGameplay g = OnTheRunGameplay.Instance;
        return new[] { g.sdkLeftDownFlag, g.sdkLeftUpFlag, g.sdkRightDownFlag, g.sdkRightUpFlag };
    }

    protected static T Find<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }
}
