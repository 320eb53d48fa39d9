/*
 * Base for the scene tests: the constructor resets static fields of the example scripts and then
 * starts Host. Because xUnit creates a new instance for every test, each test begins from a
 * freshly loaded scene. The helpers pass commands to Host.Run one after another and read objects,
 * labels, sprites and positions by scene path. Static state and Console.Out are shared by every
 * test, so parallel runs are turned off for the whole assembly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene, loaded afresh with the scripts' static state as a new
/// start of the program has it, and drives it with the example's own commands.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        // Static fields outlive a reload of the scene, so they are set back here before Host.Start
        // loads it again.
        khClick.CurKRName = khClick.tempKRName = null;
        TouchControl.Jessi = false;
        TouchControl.KHDirection = "R";
        TouchControl.KHOtherDir = "L";
        // Zeroing these times keeps a time gate left by an earlier test from dropping the first
        // input of the next one.
        TouchControl.nextTapTime = TouchControl.nextDragTime = TouchControl.nextTwoFingerDrag = TouchControl.PinchTime = 0;
        RulerManager.RulerSet = false;
        UIItemSlot.inHand = null;
        Host.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>What the commands print.</summary>
    protected static string Output(params string[] commands)
    {
        // The old writer is restored in the finally block, so a command that throws still leaves
        // the console as the other tests expect.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Run(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject Obj(string path) { return Host.Lookup(path); }
    protected static string Text(string path) { return Obj(path).GetComponent<UILabel>().text; }
    protected static Color Colour(string path) { return Obj(path).GetComponent<UILabel>().color; }
    protected static string Sprite(string path) { return Obj(path).GetComponent<UISprite>().spriteName; }
    protected static Vector3 At(string path) { return Obj(path).transform.position; }
    protected static float Rim(string path) { return Obj(path).GetComponent<Renderer>().material.GetFloat("_RimPower"); }

    /// <summary>
    /// Each axis is compared separately, rounded to the given number of decimals, which defaults to
    /// two.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual, int digits = 2)
    {
        Assert.Equal(expected.x, actual.x, digits);
        Assert.Equal(expected.y, actual.y, digits);
        Assert.Equal(expected.z, actual.z, digits);
    }
}
