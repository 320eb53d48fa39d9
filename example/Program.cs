using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the host's part that Unity, NGUI and FingerGestures do in the app. It loads the
/// scene, runs the player loop, turns each typed command into the click, hover or gesture it
/// stands for, runs a frame, and prints what it is asked to show.
/// </summary>
public static class Host
{
    static void Main()
    {
        Console.InputEncoding = Encoding.UTF8;
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        Console.WriteLine("Scene loaded. Commands: click, hover, tap, drag, pan, pinch, type, wait, show, jessi.");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the scene anew and runs its first frame.</summary>
    public static void Start()
    {
        Engine.Clear();
        Engine.Load(Scene.Build);
        Engine.Frame();
    }

    /// <summary>Runs one command, then one frame (wait runs its own frames).</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "": return;
                case "click": Send(arg, "OnClick", null); break;
                case "hover": Send(arg, "OnHover", true); break;
                case "tap":
                    GameObject selection = Lookup(arg);
                    if (selection) Send("TouchControl", "OnTap", new TapGesture { Selection = selection });
                    break;
                case "drag": Send("TouchControl", "OnDrag", new DragGesture { DeltaMove = Vector(arg) }); break;
                case "pan": Send("TouchControl", "OnTwoFingerDrag", new DragGesture { DeltaMove = Vector(arg) }); break;
                case "pinch": Send("TouchControl", "OnPinch", new PinchGesture { Delta = Number(arg) }); break;
                case "type": SearchText.uiInputText.value = arg; break;
                case "jessi": TouchControl.Jessi = arg == "on"; break;
                case "wait":
                    for (int i = (int)Math.Round(Number(arg) / 0.02f); i > 0; i--) Engine.Frame();
                    return;
                case "show":
                    GameObject shown = Lookup(arg);
                    if (shown) Show(shown, "");
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
            Engine.Frame();
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static Vector2 Vector(string text)
    {
        string[] xy = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        return new Vector2(Number(xy[0]), Number(xy[1]));
    }

    static void Send(string path, string message, object value)
    {
        GameObject go = Lookup(path);
        if (!go) return;
        if (!go.activeInHierarchy) Console.WriteLine(path + " is hidden");
        go.SendMessage(message, value);
    }

    /// <summary>An object by name (shown ones first, nearest the root first), or by a path from it
    /// whose parts are child names or child indexes, as in KHUIGrid/0.</summary>
    public static GameObject Lookup(string path)
    {
        string[] parts = path.Split('/');
        GameObject found = Engine.Objects(true).Where(g => g.name == parts[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        foreach (string part in parts.Skip(1))
        {
            if (!found) break;
            Transform t = found.transform;
            Transform child = t.FindChild(part) ?? (int.TryParse(part, out int i) && i >= 0 && i < t.childCount ? t.GetChild(i) : null);
            found = child ? child.gameObject : null;
        }
        if (!found) Console.WriteLine("no object named " + path);
        return found;
    }

    /// <summary>Prints the subtree as the screen shows it.</summary>
    static void Show(GameObject go, string indent)
    {
        var parts = new List<string> { indent + go.name };
        if (!go.activeSelf) parts.Add("(hidden)");
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is UILabel label) parts.Add("\"" + label.text.Replace("\n", " / ") + "\" " + label.color + (label.effectStyle == UILabel.Effect.Shadow ? " shadow" : ""));
            else if (c is UISprite sprite) parts.Add("sprite " + sprite.spriteName + (sprite.width > 0 ? " " + sprite.width + "x" + sprite.height : ""));
            else if (c is UIScrollView view) parts.Add("scroll " + view.dragAmount);
            else if (c is UIInput input) parts.Add("input \"" + input.value + "\"");
            else if (c is Camera camera) parts.Add("fov " + camera.fieldOfView.ToString("0.##", CultureInfo.InvariantCulture));
            else if (c is TrailRenderer trail) parts.Add("trail " + (trail.enabled ? "on" : "off"));
            else if (c is Renderer renderer) parts.Add("rim " + renderer.material.GetFloat("_RimPower").ToString("0.##", CultureInfo.InvariantCulture) + " tint " + renderer.material.GetColor("_ColorTint"));
            else if (c is WaypointMove mover) parts.Add("waypoint " + mover.currentWaypoint);
        }
        Transform t = go.transform;
        if (t.position.ToString() != Vector3.zero.ToString()) parts.Add("at " + t.position);
        if (t.eulerAngles.ToString() != Vector3.zero.ToString()) parts.Add("angles " + t.eulerAngles);
        if (t.localScale.x != 1) parts.Add("scale " + t.localScale);
        Console.WriteLine(string.Join(" ", parts));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i).gameObject, indent + "  ");
    }
}
