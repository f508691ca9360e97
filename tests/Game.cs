using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example's console does, through its scenes and the engine's frames.
static class Game
{
    // A new run, as in a new process: the engine and the game's static registry of resource nodes start again.
    public static void Start()
    {
        Engine.Reset();
        // Without this, nodes from an earlier run would stay registered.
        typeof(ResourceNodes).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Scenes.Register();
        Engine.LoadLevel("Initialize");
        // The first frame shows the loading window and the second the main menu.
        Frames(2);
    }

    // Begin mission, from the main menu.
    public static void Gameplay()
    {
        Start();
        // The screen's centre lies inside the beginMission button at (384, 320, 256, 128).
        Engine.Click(512, 384);
        Frames(3);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static string[] Screen() { return GUI.drawn.Select(e => e.ToString()).ToArray(); }

    public static GameObject Player { get { return GameObject.Find("PlayerPrefab"); } }

    public static void ClickAt(Vector3 world)
    {
        Vector3 point = Camera.main.WorldToScreenPoint(world);
        // Click counts y from the top, as in GUI rectangles, while the screen point counts it from
        // the bottom.
        Engine.Click(point.x, UnityEngine.Screen.height - point.y);
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The console is restored even when the frames throw.
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }
}
