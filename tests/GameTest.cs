// The base of every test: a fresh run of the host (nothing saved, no scene) and ways to drive it
// with the example's own commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest() { Commands.Start(); }

    /// <summary>No game script may have thrown during the test.</summary>
    public void Dispose() { Assert.Empty(PlayerLoop.errors); }

    /// <summary>Runs the command lines and returns what they printed.</summary>
    protected static string Run(params string[] lines)
    {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Commands.Run(line); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    protected static GameObject Obj(string name) { return Commands.Find(name); }
    protected static T Get<T>(string name) { return Commands.Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Commands.Find(name).activeInHierarchy; }
}
