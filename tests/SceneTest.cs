using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's world is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean world: no saved progress and a fresh scene built by the example.</summary>
public abstract class SceneTest
{
    protected const float Frame = Scenes.FrameSeconds;

    protected SceneTest(int scene)
    {
        PlayerPrefs.DeleteAll();
        Scenes.Open(scene);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static int[] Shown(GameObject[] objects) =>
        Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    /// <summary>Runs frames until done holds, for at most the given seconds; tells whether it holds.</summary>
    protected static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Frame) Engine.Run(Frame);
        return done();
    }

    protected static string Printed(Action action)
    {
        var before = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(before); }
        return printed.ToString();
    }
}
