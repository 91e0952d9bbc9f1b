// The tests' player: a new install of the game booted in a folder of its own, driven by the start's typed commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Player : IDisposable
{
    /// <summary>
    /// Each test gets its own save folder, so saves never mix between tests.
    /// </summary>
    protected readonly string Save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected Player()
    {
        Game.Boot(Save);
    }

    // Runs the commands, one a line, and returns what they printed.
    protected string Run(params string[] lines)
    {
        var o = new StringWriter();
        foreach (string line in lines) Commands.Run(line, o);
        return o.ToString();
    }

    // What the commands printed on the console (Debug.Log, stand-ins).
    protected string Console(params string[] lines) => Console(() => Run(lines));

    protected string Console(Action play)
    {
        var console = System.Console.Out;
        var o = new StringWriter();
        System.Console.SetOut(o);
        // The console is restored even when a failing assertion throws.
        try { play(); }
        finally { System.Console.SetOut(console); }
        return o.ToString();
    }

    public void Dispose()
    {
        // The host is reset before the folder it saved into is deleted.
        Host.Reset(Save);
        if (Directory.Exists(Save)) Directory.Delete(Save, true);
    }
}
