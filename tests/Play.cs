using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the host's commands, as a player at the start command would.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Host.Start();
        Input.pressed = false;
        Input.touchCount = 0;
        Input.mousePosition = Vector3.zero;
        Input.acceleration = Vector3.zero;
        Engine.Step();
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Host.Execute(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The screen pixel over a world point, for the mouse command.
    /// </summary>
    protected static string Over(Vector3 world) => FormattableString.Invariant($"mouse {540 + 192 * world.x} {960 + 192 * world.y}");

    protected static string Shown(string name) => Run("show " + name);
}
