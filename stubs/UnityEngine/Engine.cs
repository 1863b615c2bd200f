// Stand-in for the Unity engine: the frame loop that plays the part of the Unity player, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's own frame loop (Unity has no such call): the host calls Frame once a frame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool playing;
        internal static double time;
        internal static int frameCount;
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Runs one frame: pending Awake/OnEnable, Start, Update, then the coroutines.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frameCount++;
            if (!playing)
            {
                playing = true;
                foreach (var b in behaviours.ToArray())
                {
                    if (b && !b.awoken && b.gameObject.activeInHierarchy)
                        Wake(b);
                }
            }
            foreach (var b in behaviours.ToArray())
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator routine)
                        b.StartCoroutine(routine);
                }
            }
            foreach (var b in behaviours.ToArray())
            {
                if (Live(b) && b.started)
                    Send(b, "Update");
            }
            foreach (var b in behaviours.ToArray())
            {
                if (!b || !b.gameObject.activeInHierarchy)
                    continue;
                foreach (var c in b.coroutines.ToArray())
                {
                    if (!c.done && frameCount > c.frame && time + 1e-6 >= c.until && (!(c.wait is WaitUntil w) || w.predicate()))
                        Step(c);
                }
                b.coroutines.RemoveAll(c => c.done);
            }
        }

        /// <summary>Destroys every object, so the next scene starts as a new run of the player.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                Destroy(go);
            objects.Clear();
            behaviours.Clear();
            playing = false;
            time = 0;
            frameCount = 0;
            PlayerPrefs.values = null;
        }

        static bool Live(MonoBehaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            // Unity calls OnValidate only in the editor. Here it runs before Awake on every wake.
            Send(b, "OnValidate");
            Send(b, "Awake");
            if (b && b.enabled)
                Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (!playing || !go.activeInHierarchy)
                return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b)
                    continue;
                if (!b.awoken)
                    Wake(b);
                else if (b.enabled)
                    Send(b, "OnEnable");
            }
            foreach (var child in go.transform.children.ToArray())
                Activate(child.gameObject);
        }

        /// <summary>
        /// Unity sends OnDisable here. This stub sends no message and only stops the coroutines.
        /// </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>())
                b.StopAllCoroutines();
            foreach (var child in go.transform.children)
                Deactivate(child.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed)
                return;
            go.destroyed = true;
            foreach (var child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (var c in go.components.ToArray())
                Destroy(c);
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void Destroy(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.awoken)
                    Send(b, "OnDestroy");
                b.StopAllCoroutines();
                behaviours.Remove(b);
            }
            c.destroyed = true;
            c.go.components.Remove(c);
        }

        internal static void Step(Coroutine c)
        {
            if (c.done)
                return;
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frameCount;
            c.until = time + ((c.wait as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>Calls a message by name, found on the class or its bases, private ones too.</summary>
        internal static object Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!messages.TryGetValue(key, out var method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                messages[key] = method;
            }
            // Exceptions from a message reach the caller here. Unity logs them and carries on.
            return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
