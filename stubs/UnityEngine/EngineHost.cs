// Stand-in for the engine's player loop and its screen and touch input (not rebuilt here): the
// scene's lifecycle on 0.02 s frames, invokes, a tap on a button by its object's name, and a print
// of the texts on the screen. The start and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float at, rate;
        }

        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>Runs the frames of this many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int n = Mathf.RoundToInt(seconds / FrameTime); n > 0; n--)
                Frame();
        }

        /// <summary>Begins a new empty scene: every object, invoke and tween is gone.</summary>
        public static void NewScene()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                Call(behaviour, "OnDestroy");
            foreach (Component component in components)
                component.destroyed = true;
            foreach (GameObject gameObject in objects)
                gameObject.destroyed = true;
            objects.Clear();
            components.Clear();
            invokes.Clear();
        }

        static void Frame()
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour b && !b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    if (b.enabled)
                        Call(b, "OnEnable");
                }
            }
            foreach (MonoBehaviour b in Running())
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Running())
                Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in Running())
                Call(b, "Update");
            foreach (Invocation due in invokes.Where(i => i.at <= Time.time + 0.001f).OrderBy(i => i.at).ToList())
            {
                if (!invokes.Contains(due) || !due.target)
                    continue;
                if (due.rate > 0)
                    due.at += due.rate;
                else
                    invokes.Remove(due);
                Call(due.target, due.method);
            }
            frame++;
            Time.time = frame * FrameTime;
        }

        static List<MonoBehaviour> Running()
        {
            return components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToList();
        }

        /// <summary>Calls OnEnable on the awoken behaviours of an object that has just become active.</summary>
        internal static void Enable(Transform transform)
        {
            foreach (MonoBehaviour b in transform.gameObject.components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled))
                Call(b, "OnEnable");
            foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
                Enable(child);
        }

        // Lifecycle methods and invokes are found by name, private ones too. An exception is
        // logged and the frame goes on, as in the engine.
        static void Call(MonoBehaviour target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>The component T on the first live object of this name, or null.</summary>
        public static T Find<T>(string name)
        {
            return objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// Taps the button of that object name. It reaches the onClick only when the button is
        /// active and interactable and no CanvasGroup on it or above it turns input off.
        /// </summary>
        public static bool Tap(string name)
        {
            Button button = objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>())
                .FirstOrDefault(b => b != null && b.interactable && !Under(b.transform, g => !g.interactable || !g.blocksRaycasts));
            button?.onClick.Invoke();
            return button != null;
        }

        /// <summary>Whether a CanvasGroup on t or above it is in that state.</summary>
        static bool Under(Transform t, Func<CanvasGroup, bool> state)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && state(group))
                    return true;
            }
            return false;
        }

        /// <summary>Each active Text that no CanvasGroup of alpha 0 hides, as "object name: text".</summary>
        public static string Print()
        {
            var screen = new StringBuilder();
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null && !Under(o.transform, g => g.alpha == 0f)))
                screen.AppendLine(o.name + ": " + o.GetComponent<Text>().text);
            return screen.ToString();
        }
    }
}
