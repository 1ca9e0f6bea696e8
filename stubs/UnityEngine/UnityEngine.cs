// Stand-in for the Unity engine: only the members that the game's scripts call, and the frame loop
// that a host drives in the engine's place. It draws, plays and animates nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    }

    public class Component : Object { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Schedule(this, methodName, time, repeatRate);

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject() => Engine.objects.Add(this);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake is not called here until the next Engine.Frame, unlike Unity, which calls it
        /// during AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag no object has gives null here, as does a tag that was never defined, unlike Unity,
        /// which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Animator : Behaviour { }

    public class Sprite : Object { }

    /// <summary>The engine's part, run by a host: scene objects, game time and the frame loop.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour script, string method, double due, float rate)> invokes = new();
        static double time;

        internal static void Schedule(MonoBehaviour script, string method, float delay, float rate) =>
            invokes.Add((script, method, time + delay, rate));

        /// <summary>Runs one frame of dt seconds; this frame's touches and click are used up by it.</summary>
        public static void Frame(float dt)
        {
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            var fresh = scripts.Where(s => !s.started).ToList();
            fresh.ForEach(s => s.Send("Awake"));
            fresh.ForEach(s => { s.started = true; s.Send("Start"); });
            time += dt * Time.timeScale;
            // Small slack so that sums of frame times meet the delays they add up to.
            while (invokes.OrderBy(i => i.due).FirstOrDefault(i => i.due <= time + 1e-4) is { script: not null } due)
            {
                invokes.Remove(due);
                if (due.rate > 0)
                    invokes.Add(due with { due = due.due + due.rate });
                due.script.Send(due.method);
            }
            // Update and OnGUI go to every script, enabled or not, unlike Unity, which calls them
            // only on enabled behaviours.
            scripts.ForEach(s => s.Send("Update"));
            scripts.ForEach(s => s.Send("OnGUI"));
            Input.touches = new Touch[0];
            GUI.click = null;
        }

        /// <summary>Destroys the loaded scene's objects and drops their pending invokes; static fields stay.</summary>
        public static void Unload()
        {
            foreach (var o in objects)
                foreach (var d in o.components.Append<Object>(o))
                    d.destroyed = true;
            objects.Clear();
            invokes.Clear();
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }

        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>This frame's touches, set by the host.</summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
    }

    public static class GUI
    {
        /// <summary>This frame's click, set by the host, top-left origin; and the last button label drawn.</summary>
        public static Vector2? click;
        public static string lastLabel;

        public static bool Button(Rect position, string text)
        {
            lastLabel = text;
            return click is Vector2 c && c.x >= position.x && c.x < position.x + position.width
                && c.y >= position.y && c.y < position.y + position.height;
        }
    }

    public static class Mathf
    {
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        /// <summary>
        /// Values live only in memory for the process, unlike Unity's PlayerPrefs, which saves them
        /// between sessions.
        /// </summary>
        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
    }
}
