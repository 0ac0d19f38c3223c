// Stand-in for the Unity engine (UnityEngine): objects, components, messages and the frame loop.
// Not the engine: only what the game's scripts call, run by MonoBehaviour.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        internal bool destroyed;

        /// <summary>
        /// Each object keeps its own name in this stub, so a component's name stays null unless it
        /// is set; in Unity a component's name is its GameObject's name.
        /// </summary>
        public string name { get; set; }

        public int GetInstanceID()
        {
            return id;
        }

        /// <summary>
        /// Destroys at once (the engine waits for the frame's end).
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
                obj.OnDestroyed();
        }

        internal virtual void OnDestroyed()
        {
            destroyed = true;
        }

        /// <summary>
        /// No scenes are loaded here, so every object already survives.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As in the engine, a destroyed object is false and equals null.
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return (!a || !b) ? (!a && !b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }
#pragma warning restore 660, 661

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            // Also for private nested classes, as the engine allows.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                MonoBehaviour.live.Add(behaviour);
                behaviour.SetRunning(activeInHierarchy);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Activate(activeInHierarchy);
        }

        void Activate(bool on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.SetRunning(on);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Activate(on && child.gameObject.activeSelf);
        }

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.OnDestroyed();
            foreach (Component component in components.ToArray())
                component.OnDestroyed();
            base.OnDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal override void OnDestroyed()
        {
            gameObject.components.Remove(this);
            base.OnDestroyed();
        }
    }

    /// <summary>
    /// World position and rotation only: a parent does not carry its children.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A child by name, or a path of names such as "a/b".
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(child => child.gameObject.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal float wait;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>
        /// Resumes once the wait is over; false when the routine has ended.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if ((wait -= deltaTime) > 0)
                return true;
            if (!routine.MoveNext())
                return false;
            // Only WaitForSeconds delays the routine here: a yielded Coroutine or IEnumerator
            // resumes it after one frame, whereas Unity waits until that inner coroutine has
            // finished.
            wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Component
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        readonly List<Coroutine> coroutines = new List<Coroutine>();
        bool awoken, running, started;

        /// <summary>
        /// The stand-in's own call, for the host's part: runs one frame of the given length.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
                behaviour.Send("Update");
            foreach (MonoBehaviour behaviour in Running())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (!coroutine.Step(deltaTime))
                        behaviour.coroutines.Remove(coroutine);
                }
            }
            foreach (MonoBehaviour behaviour in Running())
                behaviour.Send("LateUpdate");
        }

        static MonoBehaviour[] Running()
        {
            return live.Where(behaviour => behaviour.running).ToArray();
        }

        internal void SetRunning(bool on)
        {
            if (running == on)
                return;
            running = on;
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send(on ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Calls the message when the script declares it, private ones too.
        /// </summary>
        void Send(string message)
        {
            // The method is bound as an Action, so a Start declared to return IEnumerator throws
            // here; Unity runs such a Start as a coroutine.
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                ((Action)method.CreateDelegate(typeof(Action), this))();
        }

        internal override void OnDestroyed()
        {
            SetRunning(false);
            if (awoken)
                Send("OnDestroy");
            live.Remove(this);
            coroutines.Clear();
            base.OnDestroyed();
        }

        /// <summary>
        /// Runs to the first yield at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            // A routine started during Start or Update is stepped again in the coroutine pass of
            // the same RunFrame, so a yield of null resumes in that frame; in Unity it resumes on
            // the next frame.
            if (coroutine.Step(0))
                coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Only the constructor runs in this stub; Unity also calls the new ScriptableObject's
            // Awake and OnEnable.
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and returns, so the program carries on; in a built player
            // Unity's Quit closes the application.
            quitting?.Invoke();
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
