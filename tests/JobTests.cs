/*
 * Drives the scripts named ControlCamara and Move through Host, one frame per input line, and
 * compares the printed position, forward direction and scale with expected text. Each test builds
 * a fresh script with Host.Start, so scripts share no transform, but Host and the stubs keep
 * input, glove ports and sensor readings in static fields. Test parallelization is off so that
 * tests do not overwrite each other's static input or the redirected Console.Error.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // One frame a line; returns the last line printed.
    static string Run(MonoBehaviour script, params string[] lines)
    {
        // Stays null when no lines are given.
        string printed = null;
        foreach (string line in lines)
        {
            printed = Host.Frame(script, line);
        }
        return printed;
    }

    /// <summary>
    /// Output for a transform never changed: origin, forward along +z, unit scale, the Transform
    /// defaults.
    /// </summary>
    const string Rest = "position (0.0000, 0.0000, 0.0000) forward (0.0000, 0.0000, 1.0000) scale (1.0000, 1.0000, 1.0000)";

    [Fact]
    public void CameraTurnsWithTheRightStickVerticalFirst()
    {
        // Frame clears every axis, key and sensor before parsing, so each line gives only the
        // inputs it names.
        Assert.Equal("position (0.0000, 0.0000, 0.0000) forward (0.0000, 0.0145, 0.9999) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("ControlCamara", true), "PalancaDV=1 PalancaDH=1"));
        Assert.Equal("position (0.0000, 0.0000, 0.0000) forward (0.0145, 0.0000, 0.9999) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("ControlCamara", true), "PalancaDH=-0.99"));
        Assert.Equal(Rest, Run(Host.Start("ControlCamara", true), "PalancaDV=0.99 PalancaDH=-0.98"));
    }

    [Fact]
    public void CameraMovesWithTheLeftStickAlongItsTurn()
    {
        Assert.Equal("position (-0.0833, 0.0000, 0.0000) forward (0.0000, 0.0000, 1.0000) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("ControlCamara", true), "PalancaIH=-0.99 PalancaIV=0.5"));
        Assert.Equal("position (-0.0012, 0.0000, 0.0833) forward (-0.0145, 0.0000, 0.9999) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("ControlCamara", true), "PalancaDH=1", "PalancaIV=1"));
    }

    [Fact]
    public void TheRightTriggerBlocksTheCamera()
    {
        // All three axes are set in one frame, so the trigger and the sticks reach the script
        // together.
        Assert.Equal(Rest, Run(Host.Start("ControlCamara", true), "GatilloD=1 PalancaDV=1 PalancaIV=1"));
    }

    [Fact]
    public void GloveTurnsWhileRIsHeldAndNothingElse()
    {
        Assert.Equal("position (0.0000, 0.0000, 0.0000) forward (0.0000, -0.0087, 1.0000) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("Move", true), "R 4=1 7=1 13=1"));
        Assert.Equal("position (0.0000, 0.0000, 0.0000) forward (-0.0087, 0.0000, 1.0000) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("Move", true), "R 10=1"));
    }

    [Fact]
    public void GloveMovesOnlyAboveTheThreshold()
    {
        Assert.Equal("position (0.0000, 0.0000, -0.0500) forward (0.0000, 0.0000, 1.0000) scale (1.0000, 1.0000, 1.0000)",
            Run(Host.Start("Move", true), "7=0.71 1=1"));
        Assert.Equal(Rest, Run(Host.Start("Move", true), "4=0.7"));
    }

    [Fact]
    public void GloveScalesByAGrowingStepWhileTheLittleFingerIsBent()
    {
        MonoBehaviour script = Host.Start("Move", true);
        Run(script, "13=1 4=1");
        Run(script, "13=1 4=1");
        // Compares to six decimal places because the scale is a float sum built over two frames.
        Assert.Equal(1 + 3 * 0.001f / 60, script.transform.localScale.x, 6);
        Run(script, "13=1 7=1");
        Assert.Equal(1, script.transform.localScale.x, 6);
        // Setting the scale directly puts it at a chosen starting size without running frames.
        script.transform.localScale = new Vector3(0.09f, 0.09f, 0.09f);
        Run(script, "13=1 7=1");
        Assert.Equal(0.09f, script.transform.localScale.x);
        script.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
        // 5 × 60 × 60 = 18000 empty lines, 300 s at 1/60 s each. An empty line yields no tokens,
        // so every input stays at rest until the last frame.
        Run(script, Enumerable.Repeat("", 5 * 60 * 60).Append("13=1 7=1").ToArray());
        Assert.Equal(0.15f, script.transform.localScale.x);
    }

    [Fact]
    public void WithNoGloveStartWarnsAndNothingChanges()
    {
        var error = new StringWriter();
        TextWriter was = Console.Error;
        // Debug.LogWarning writes to Console.Error, so swapping it in captures the warning.
        Console.SetError(error);
        // false leaves pluggedPorts empty, so CfdGlove.Open finds no glove on any port.
        MonoBehaviour script = Host.Start("Move", false);
        Console.SetError(was);
        // Trim drops the newline that WriteLine adds.
        Assert.Equal("Glove doesn't detected", error.ToString().Trim());
        Assert.Equal(Rest, Run(script, "4=1", "13=1 4=1"));
    }
}
