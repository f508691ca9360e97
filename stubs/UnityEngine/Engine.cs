// Stand-in for the Unity engine: the frame loop that runs the scripts' messages, coroutines, scenes and
// the frame clock, and what the host (the example's console, the tests) sets: scenes, input, the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<Type, object> lists = new Dictionary<Type, object>();
        internal static bool loading, changed = true;
        internal static string levelToLoad;

        public static void AddScene(string name, Action create) { scenes[name] = create; }

        // Starts again from nothing, for a new run in the same process.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
            changed = true;
            Physics.Reset();
            Random.generator = new System.Random(1);
            Time.time = 0;
            levelToLoad = null;
            Input.fire = false;
            Input.key = null;
        }

        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.fire = true;
        }

        public static void Key(string name) { Input.key = name; }

        // Destroys all that DontDestroyOnLoad does not keep, then creates the scene and wakes its objects.
        public static void LoadLevel(string name)
        {
            foreach (GameObject o in objects.Where(o => !o.transform.Root().gameObject.kept).ToList()) Remove(o);
            int first = objects.Count;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject o in objects.Skip(first).ToList()) o.Enter();
        }

        /// <summary>
        /// FixedUpdate and OnGUI each run exactly once per frame here. Unity may run FixedUpdate
        /// zero or several times a frame and calls OnGUI once per GUI event.
        /// </summary>
        public static void Frame()
        {
            StartAll();
            Call("FixedUpdate");
            Physics.Step();
            StartAll();
            Call("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.resumeAt <= Time.time)
                {
                    coroutines.Remove(c);
                    if (c.owner) Resume(c);
                }
            }
            GUI.Begin();
            Call("OnGUI");
            foreach (GameObject o in destroyed.SelectMany(Tree).ToList()) Remove(o);
            destroyed.Clear();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                LoadLevel(name);
            }
            Input.fire = false;
            Input.key = null;
            Time.time += Time.deltaTime;
        }

        static IEnumerable<GameObject> Tree(GameObject o)
        {
            return new[] { o }.Concat(o.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        static void Remove(GameObject o)
        {
            o.dead = true;
            o.transform.SetParent(null);
            objects.Remove(o);
            changed = true;
        }

        // The components of that kind in the scene, kept until the scene changes.
        internal static List<T> All<T>()
        {
            if (changed) lists.Clear();
            changed = false;
            object list;
            if (!lists.TryGetValue(typeof(T), out list)) lists[typeof(T)] = list = objects.SelectMany(o => o.components.OfType<T>()).ToList();
            return (List<T>)list;
        }

        // Start once, before the first Update of an enabled behaviour.
        static void StartAll()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (Behaviour b in All<Behaviour>())
                {
                    if (b.enabled && !b.started && b)
                    {
                        b.started = true;
                        Send(b, "Start");
                        again = true;
                    }
                }
            }
        }

        static void Call(string message)
        {
            foreach (Behaviour b in All<Behaviour>())
            {
                if (b.enabled && b.started && b) Send(b, message);
            }
        }

        // Calls the method of that name that the most derived class has, whatever its access.
        internal static void Send(Component c, string message, object value = null)
        {
            MethodInfo method;
            Type type = c.GetType();
            if (!methods.TryGetValue((type, message), out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                              .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext()) return;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, including null and WaitForFixedUpdate, waits
            // one deltaTime, so it resumes after the next frame's Update. That matches Unity for
            // null, but Unity resumes WaitForFixedUpdate after the physics step.
            c.resumeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
            coroutines.Add(c);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds here, where Unity measures each frame's real
        /// length.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1024 by 768, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Input
    {
        internal static bool fire;
        internal static string key;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only "Fire1" answers here, true in the first Frame after Engine.Click until a GUI.Button
        /// takes the click. Unity reads any button from its input settings.
        /// </summary>
        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && fire; }
        public static bool GetKeyDown(string name) { return key == name; }
    }

    public static class Application
    {
        public static bool runInBackground;
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void ExternalEval(string script) { Console.WriteLine("ExternalEval: " + script); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing, where Unity draws the line in the scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }
}
