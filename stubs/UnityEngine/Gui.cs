// Stand-in for the Unity engine: GUI and GUILayout record what is drawn in a frame (the kind, the text or
// the texture's name, the rect on screen with groups and areas applied); a button answers a click on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public float fixedWidth, fixedHeight;
    }

    public class GUILayoutOption
    {
        internal float width;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public class Element
        {
            public string kind, text;
            public Rect rect;
            public override string ToString() { return kind + " \"" + text + "\" " + rect; }
        }

        public static GUISkin skin;
        public static List<Element> drawn = new List<Element>();
        // Each group, area or window: where it lies on screen, whether it clips what is in it, and how far its layout has reached.
        class Group
        {
            public Rect rect;
            public bool clips;
            public float cursor;
        }

        static List<Group> groups = new List<Group>();

        internal static void Begin()
        {
            drawn.Clear();
            groups.Clear();
            groups.Add(new Group());
        }

        internal static Rect Draw(string kind, string text, Rect rect)
        {
            Group g = groups[groups.Count - 1];
            Rect r = new Rect(rect.x + g.rect.x, rect.y + g.rect.y, rect.width, rect.height);
            if (g.clips)
            {
                float x = System.Math.Max(r.x, g.rect.x), y = System.Math.Max(r.y, g.rect.y);
                r = new Rect(x, y, System.Math.Min(r.x + r.width, g.rect.x + g.rect.width) - x, System.Math.Min(r.y + r.height, g.rect.y + g.rect.height) - y);
            }
            drawn.Add(new Element { kind = kind, text = text, rect = r });
            return r;
        }

        // A layout element goes below the one before it in its group.
        internal static Rect Next(float width, float height)
        {
            Group g = groups[groups.Count - 1];
            g.cursor += height;
            return new Rect(0, g.cursor - height, width, height);
        }

        internal static void Push(Rect position, bool clips)
        {
            Rect o = groups[groups.Count - 1].rect;
            groups.Add(new Group { rect = new Rect(o.x + position.x, o.y + position.y, position.width, position.height), clips = clips });
        }

        public static void BeginGroup(Rect position) { Push(position, true); }
        public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

        static string Name(Texture t) { return t == null ? "" : t.name; }

        public static void Label(Rect position, string text) { Draw("Label", text, position); }
        public static void Label(Rect position, Texture image) { Draw("Label", Name(image), position); }
        public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", text != "" ? text : Name(style.normal.background), position); }

        // True in the frame of a click inside it; the click is then used up.
        public static bool Button(Rect position, Texture image)
        {
            Rect onScreen = Draw("Button", Name(image), position);
            Vector3 m = Input.mousePosition;
            if (!Input.fire || !onScreen.Contains(new Vector2(m.x, Screen.height - m.y))) return false;
            Input.fire = false;
            return true;
        }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }

        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
        {
            GUI.Element window = new GUI.Element { kind = "Window", text = text };
            int first = GUI.drawn.Count;
            GUI.drawn.Add(window);
            GUI.Push(new Rect(screenRect.x, screenRect.y + 20, 0, 0), false);
            func(id);
            GUI.EndGroup();
            float width = screenRect.width, height = screenRect.height;
            for (int i = first + 1; i < GUI.drawn.Count; i++)
            {
                Rect r = GUI.drawn[i].rect;
                width = System.Math.Max(width, r.x + r.width - screenRect.x);
                height = System.Math.Max(height, r.y + r.height - screenRect.y);
            }
            window.rect = new Rect(screenRect.x, screenRect.y, width, height);
            return window.rect;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            // Every layout label is 20 high and 300 wide unless a first option gives the width,
            // where Unity sizes a label to its text.
            GUI.Draw("Label", text, GUI.Next(options.Length > 0 ? options[0].width : 300, 20));
        }

        public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
        public static void EndArea() { GUI.EndGroup(); }
        /// <summary>
        /// Scrolls nothing: the position comes back as given, and nothing inside is clipped or
        /// moved.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
    }
}
