// Stand-in for the Unity engine: time, input, logging, random numbers, and EngineHost, the host
// calls that Unity does not show (the frame loop, input, contacts, prefabs, serialized fields).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 s and read-only here; in Unity this value can be set, and its default is
        /// 0.02.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> held = new HashSet<string>(), heldLastFrame = new HashSet<string>();

        /// <summary>
        /// Returns the value the host set, at once and unsmoothed, and 0 for a name never set.
        /// Unity smooths keyboard axes and throws for an axis the project does not define.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldLastFrame.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>
        /// Draws from System.Random, so a seed gives a different sequence from Unity's own
        /// generator.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class EngineHost
    {
        internal class Invocation
        {
            public MonoBehaviour script;
            public string method;
            public double due;
            public float rate;
        }

        // Scene time is kept in double, and "due" allows for float steps that land just short.
        private const double Slack = 1e-6;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static double now;
        private static double unsimulated;

        internal static List<GameObject> Active() => scene.Where(g => g.active).ToList();

        private static IEnumerable<T> Components<T>() => Active().SelectMany(g => g.components.ToList()).OfType<T>();

        private static IEnumerable<MonoBehaviour> Scripts(bool started)
        {
            return Components<MonoBehaviour>().Where(m => m.started == started && m.enabled && m.gameObject.active && !m.destroyed);
        }

        // Calls a script's method by name, private too, as Unity's messages, Invoke and SendMessage do.
        internal static void Call(MonoBehaviour script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        private static void Send(string message)
        {
            foreach (var script in Scripts(true))
            {
                Call(script, message);
            }
        }

        public static void Frame(float deltaTime)
        {
            now += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var script in Scripts(false).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            for (unsimulated += deltaTime; unsimulated >= Time.fixedDeltaTime - Slack; unsimulated -= Time.fixedDeltaTime)
            {
                Send("FixedUpdate");
                foreach (var body in Components<Rigidbody2D>())
                {
                    body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                }
            }
            Send("Update");
            foreach (var agent in Components<NavMeshAgent>())
            {
                agent.Move();
            }
            foreach (var invocation in invokes.Where(i => i.due <= now + Slack).ToList())
            {
                invocation.due += invocation.rate;
                if (invocation.rate <= 0)
                {
                    invokes.Remove(invocation);
                }
                Call(invocation.script, invocation.method);
            }
            Send("LateUpdate");
            foreach (var destroy in destroys.Where(d => d.due <= now + Slack).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.obj);
            }
            Input.heldLastFrame = new HashSet<string>(Input.held);
        }

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            if (obj is GameObject gameObject)
            {
                scene.Remove(gameObject);
                gameObject.transform.SetParent(null);
                gameObject.components.ForEach(c => c.destroyed = true);
                gameObject.transform.children.ToList().ForEach(child => Remove(child.gameObject));
            }
            invokes.RemoveAll(i => i.script.destroyed);
        }

        // An empty scene at time 0, with no input held.
        public static void Reset()
        {
            SceneManager.LoadScene("");
            invokes.Clear();
            destroys.Clear();
            now = unsimulated = 0;
            Input.axes.Clear();
            Input.held.Clear();
            Input.heldLastFrame.Clear();
        }

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        // A key by its KeyCode name ("Space") or a button ("Fire1").
        public static void Hold(string keyOrButton, bool held)
        {
            if (held)
            {
                Input.held.Add(keyOrButton);
            }
            else
            {
                Input.held.Remove(keyOrButton);
            }
        }

        // Reports two objects beginning (touching true) or ending a contact, as the physics engine would.
        public static void Touch(GameObject a, GameObject b, bool touching)
        {
            Collider2D colliderA = EnabledCollider(a), colliderB = EnabledCollider(b);
            if (colliderA is null || colliderB is null)
            {
                return;
            }
            // Any two enabled colliders get messages here. In Unity a contact needs a Rigidbody2D
            // on at least one of the two, and touching is found from the colliders' shapes.
            bool trigger = colliderA.isTrigger || colliderB.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + (touching ? "Enter2D" : "Exit2D");
            a.SendMessage(message, trigger ? colliderB : new Collision2D(b));
            b.SendMessage(message, trigger ? colliderA : new Collision2D(a));
        }

        private static Collider2D EnabledCollider(GameObject g)
        {
            return g.active ? g.components.OfType<Collider2D>().FirstOrDefault(c => c.enabled) : null;
        }

        // A GameObject outside the scene, for Instantiate.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        // Sets a script's serialized field by name, as a scene file would.
        public static void Set(Component script, string field, object value)
        {
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
        }
    }
}
