using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share the engine's static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh stand-in with the static values as at the start, and reads the lines
/// that the scripts print.
/// </summary>
public abstract class Run : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Run()
    {
        Engine.Reset();
        StaticVariables.soundsEnabled = true;
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        StaticVariables.isStandAnimRunning = false;
        StaticVariables.CarrotCount = 0;
        StaticVariables.game_Pause = false;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string[] Printed(string prefix)
    {
        return log.ToString().Split(Environment.NewLine).Where(line => line.StartsWith(prefix)).ToArray();
    }
}
