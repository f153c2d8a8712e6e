// Stand-in for the Unity host's part: it calls the scripts' lifecycle methods by name, as Unity
// does, runs frames, presses keys and clears the scene between runs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TabTale.Plugins.PSDK;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<(Object target, double due)> pendingDestroys = new List<(Object, double)>();
        static double time;
        internal static bool quitRequested;

        /// <summary>True once a script has called Application.Quit.</summary>
        public static bool QuitRequested => quitRequested;

        /// <summary>Input.GetKeyDown reports the key during the next Step.</summary>
        public static void PressKey(KeyCode key) => keysPressed.Add(key);

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();

            var behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.started && IsRunning(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var method in new[] { "Update", "LateUpdate" })
                foreach (var b in behaviours.Where(b => b.started && IsRunning(b)))
                    Call(b, method);

            foreach (var (target, due) in pendingDestroys.ToArray())
            {
                if (due > time + 1e-4) continue;
                pendingDestroys.Remove((target, due));
                DestroyNow(target);
            }
        }

        /// <summary>Drops every object without calling the scripts, and resets the host's state.</summary>
        public static void Clear()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear();
            pendingDestroys.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            time = 0;
            quitRequested = false;
            Debug.logs.Clear();
            Debug.isDebugBuild = true;
            Application.isEditor = false;
            SceneManager.Reset();
            PSDKMgr.Reset();
        }

        static bool IsRunning(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Activate(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Destroy(Object target, float delay)
        {
            // A zero delay destroys at once here, running OnDisable and OnDestroy before the call
            // returns; Unity's Destroy always waits until after the current Update loop.
            if (delay > 0) pendingDestroys.Add((target, time + delay));
            else DestroyNow(target);
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToArray()) DestroyNow(c);
                g.transform.parent = null;
                objects.Remove(g);
            }
            else if (target is Component c)
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }

        /// <summary>Calls the named method, private ones too, found up the class chain.</summary>
        internal static void Call(object target, string methodName, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, flags);
                if (method == null) continue;
                var parameters = method.GetParameters().Length == 0 ? null : args;
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters, null);
                return;
            }
        }

        internal static object Clone(object source) =>
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(source, null);
    }
}
