// The device: reads `click X Y`, `key NAME` and `wait N` from standard input and, after each line,
// prints the screen: each GUI element drawn in the last frame and the camera's background colour.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Scenes.Register();
        Engine.LoadLevel("Initialize");
        Engine.Frame();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            int frames = 2;
            if (words[0] == "click" && words.Length == 3) Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
            else if (words[0] == "key" && words.Length == 2) Engine.Key(words[1]);
            else if (words[0] == "wait" && words.Length == 2) frames = int.Parse(words[1]);
            else
            {
                Console.WriteLine("commands: click X Y, key NAME, wait N");
                continue;
            }
            for (int i = 0; i < frames; i++) Engine.Frame();
            Print();
        }
    }

    // What lies on the screen.
    static void Print()
    {
        foreach (GUI.Element e in GUI.drawn)
        {
            Rect r = e.rect;
            if (r.width > 0 && r.height > 0 && r.x < Screen.width && r.y < Screen.height && r.x + r.width > 0 && r.y + r.height > 0) Console.WriteLine("  " + e);
        }
        if (Camera.main != null) Console.WriteLine("  background " + Camera.main.backgroundColor);
    }
}
