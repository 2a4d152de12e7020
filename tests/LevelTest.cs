using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the start's level afresh for each test and reads what the frames print.</summary>
public abstract class LevelTest
{
    readonly StringWriter output = new StringWriter();

    protected LevelTest()
    {
        Level.Build();
        Console.SetOut(output);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    protected static void Move(string name, float x, float y, float z)
    {
        Find(name).transform.position = new Vector3(x, y, z);
    }

    /// <summary>Runs frames and returns what they printed.</summary>
    protected string Frames(int count)
    {
        output.GetStringBuilder().Clear();
        Host.Frames(count);
        return output.ToString();
    }
}
