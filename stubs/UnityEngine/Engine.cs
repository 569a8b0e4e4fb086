// Stand-in for the Unity engine, not the engine itself: the frame loop, scenes, time and the log.
// Engine is the host's side of it: register scene builders, start, step frames, read what was
// played and drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by exactly this amount, so Time.deltaTime is constant
        /// here. In Unity it is the measured time of the last frame.
        /// </summary>
        public const float step = 0.02f;

        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> drawn = new List<string>();
        public static readonly List<string> played = new List<string>();
        public static bool quit;

        internal class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public float time;
            public float rate;
        }

        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
        internal static string pending;
        internal static bool building;
        internal static float loadTime;
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static int frame;

        public static GameObject Prefab(string name)
        {
            return new GameObject(name, null);
        }

        // A new run: everything goes, kept objects too, and the scene loads.
        public static void Start(string scene)
        {
            objects.ForEach(o => o.kept = false);
            invokes.Clear();
            destroys.Clear();
            played.Clear();
            drawn.Clear();
            quit = false;
            pending = null;
            frame = 0;
            Time.time = 0.0f;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.keysHeld.Clear();
            Array.Clear(Input.buttonsDown);
            Application.LoadLevel(scene);
            if (pending != null)
            {
                Load();
            }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.time = ++frame * step;
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Each("Update");
            Triggers();
            Each("LateUpdate");
            drawn.Clear();
            // OnGUI runs once per frame here. Unity can call it several times in a frame, once for
            // each GUI event such as layout and repaint.
            Each("OnGUI");
            foreach (Invocation invocation in invokes.ToArray())
            {
                while (invokes.Contains(invocation) && invocation.time <= Time.time)
                {
                    Call(invocation.behaviour, invocation.method);
                    if (invocation.rate <= 0.0f)
                    {
                        invokes.Remove(invocation);
                    }
                    invocation.time += invocation.rate;
                }
            }
            foreach (KeyValuePair<GameObject, float> destroy in destroys.ToArray())
            {
                if (destroy.Value <= Time.time)
                {
                    Kill(destroy.Key);
                }
            }
            if (pending != null)
            {
                Load();
            }
            Array.Clear(Input.buttonsDown);
        }

        // The components of a kind on active objects, as the frame starts each step.
        private static List<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        private static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                // An object turned off earlier in this step misses the rest of it.
                if (behaviour.started && behaviour.gameObject.active)
                {
                    Call(behaviour, method);
                }
            }
        }

        // Each pair of boxes of which one is a trigger and one has a Rigidbody; both hear of it.
        private static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            List<(Collider, Collider)> pairs = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (a.rigidbody != null || b.rigidbody != null) && a.Overlaps(b))
                    {
                        pairs.Add((a, b));
                    }
                }
            }
            foreach ((Collider, Collider) pair in pairs)
            {
                Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(pairs);
            foreach ((Collider, Collider) pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToList())
            {
                Tell(pair, "OnTriggerExit");
            }
            touching = now;
        }

        private static void Tell((Collider, Collider) pair, string message)
        {
            foreach ((Collider self, Collider other) in new[] { pair, (pair.Item2, pair.Item1) })
            {
                if (self.gameObject.active)
                {
                    self.SendMessage(message, other);
                }
            }
        }

        private static void Load()
        {
            string scene = pending;
            pending = null;
            foreach (GameObject o in objects.Where(o => !o.kept).ToList())
            {
                Kill(o);
            }
            drawn.Clear();
            building = true;
            scenes[scene]();
            building = false;
            Application.loadedLevelName = scene;
            loadTime = Time.time;
            foreach (GameObject o in objects.ToList())
            {
                Awaken(o);
            }
        }

        private static void Kill(GameObject o)
        {
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
            invokes.RemoveAll(i => i.behaviour.gameObject == o);
            destroys.RemoveAll(d => d.Key == o);
        }

        internal static void Awaken(GameObject o)
        {
            foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        // Messages are found by name, private or public, with or without their one parameter. A
        // script's exception is logged and the game goes on, as in Unity.
        internal static void Call(MonoBehaviour behaviour, string method, object value = null)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Debug.LogError(behaviour.GetType().Name + "." + method + ": " + e);
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            if (Engine.scenes.ContainsKey(name))
            {
                Engine.pending = name;
            }
            else
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
            }
        }

        public static void Quit()
        {
            // Only a flag is set, and the host's loop reads it. Unity closes the player, and
            // ignores the call in the editor.
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return Engine.step; }
        }

        public static float timeSinceLevelLoad
        {
            get { return time - Engine.loadTime; }
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            // Messages go to standard error. Unity writes them to its console and log file.
            Console.Error.WriteLine(message);
        }
    }
}
