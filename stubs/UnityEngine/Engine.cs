// Stand-in for the Unity engine's player loop; not a Unity API. The host registers its scenes here
// and drives the frames and the player's input (clicks, button presses, typing) through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>
        /// Scene builders by scene name, for Application.LoadLevel.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static long frames;

        /// <summary>
        /// The loaded scene's objects, in the order they were created.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        static double Now => frames * (double)FrameTime;

        /// <summary>
        /// A coroutine (Routine) or a repeating invoke (Method every Rate seconds), due at Due.
        /// </summary>
        internal class Timer
        {
            public MonoBehaviour Owner;
            public IEnumerator Routine;
            public string Method;
            public float Rate;
            public double Due;
        }

        internal static void Add(GameObject gameObject) => objects.Add(gameObject);

        /// <summary>
        /// A GameObject kept out of the scene until it is instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static IEnumerable<GameObject> Tagged(string tag) => objects.Where(o => o.tag == tag && o.activeInHierarchy);

        internal static void Load(string name)
        {
            objects.Clear();
            timers.Clear();
            touching.Clear();
            Application.loadedLevelName = name;
            Scenes[name]();
            foreach (var gameObject in objects.ToList()) Tell(gameObject, "Awake");
        }

        /// <summary>
        /// One frame: new behaviours start, triggers that begin to overlap are sent, active
        /// behaviours update, due invokes and coroutines run, destroyed objects go.
        /// </summary>
        public static void Frame()
        {
            frames++;
            var live = objects.ToList();
            foreach (var behaviour in Behaviours(live).Where(b => !b.started && b.isActiveAndEnabled))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Trigger();
            foreach (var behaviour in Behaviours(live).Where(b => b.started && b.isActiveAndEnabled && !b.gameObject.destroyed))
                Send(behaviour, "Update");
            foreach (var timer in timers.Where(t => t.Due <= Now + 1e-6).ToList())
            {
                if (timer.Owner.gameObject.destroyed) continue;
                if (timer.Routine != null)
                {
                    timers.Remove(timer);
                    Resume(timer);
                }
                else
                {
                    Send(timer.Owner, timer.Method);
                    timer.Due += timer.Rate;
                }
            }
            Sweep();
        }

        public static void Run(float seconds)
        {
            for (var i = Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>
        /// OnMouseDown on the newest active object whose enabled collider holds the point.
        /// </summary>
        public static bool Click(Vector3 point)
        {
            var hit = objects.LastOrDefault(o => o.activeInHierarchy && o.components.OfType<Collider2D>().Any(c => c.enabled && c.Holds(point)));
            if (hit != null) Tell(hit, "OnMouseDown");
            Sweep();
            return hit != null;
        }

        /// <summary>
        /// Presses the active button of that name; false when there is none.
        /// </summary>
        public static bool Press(string name)
        {
            var button = objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
            if (button == null) return false;
            if (button.interactable) button.onClick();
            Sweep();
            return true;
        }

        /// <summary>
        /// Types into the active input field; false when there is none.
        /// </summary>
        public static bool Type(string text)
        {
            var field = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
            if (field != null) field.text = text;
            return field != null;
        }

        internal static void Resume(Timer timer)
        {
            if (timer.Routine.MoveNext())
                Schedule(timer, timer.Routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Schedule(Timer timer, float delay)
        {
            timer.Due = Now + delay;
            timers.Add(timer);
        }

        internal static void Tell(GameObject gameObject, string message, params object[] args)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, args);
        }

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live) => live.SelectMany(o => o.components.OfType<MonoBehaviour>());

        /// <summary>
        /// Calls the message by name, as Unity does; an exception is logged and the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter2D to both objects of each pair of active, enabled colliders that
        /// begins to overlap.
        /// </summary>
        static void Trigger()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]) && now.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j])))
                    {
                        Tell(colliders[i].gameObject, "OnTriggerEnter2D", colliders[j]);
                        Tell(colliders[j].gameObject, "OnTriggerEnter2D", colliders[i]);
                    }
            touching = now;
        }

        static void Sweep()
        {
            objects.RemoveAll(o => o.destroyed);
            timers.RemoveAll(t => t.Owner.gameObject.destroyed);
        }
    }
}
