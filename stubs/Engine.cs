// Stand-in for the Unity engine's core: objects, components, behaviours and their frame loop,
// scene loading, time, PlayerPrefs and logging. No physics, rendering, audio or animation
// playback: the host (play/) delivers triggers, collisions and animation events by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here, as the cast throws for any other Object, while
        /// Unity also instantiates components; field values are copied as they stand, so a cloned
        /// script still points at the original's objects and arrays, where Unity remaps references
        /// inside the copied hierarchy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Drops the object at the end of the frame.
        public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);

        public static T FindObjectOfType<T>() where T : Component =>
            Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Switching an object on or off calls no OnEnable or OnDisable, as Unity would; turning it
        /// on only runs Awake where it is still due.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.behaviours.Add(behaviour);
                Host.Awaken(this);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var own = GetComponent<T>();
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        // Calls the method, public or not, on each behaviour of this object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Host.Method(behaviour.GetType(), methodName);
                if (method == null) continue;
                received = true;
                Host.Safe(() => method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value }));
            }
            if (!received) Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        /// <summary>
        /// Matches the bare name only, while Unity also accepts a path such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that no object carries gives null here, while Unity throws when the tag is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // A copy of this object and its children, components with their field values, put into the scene.
        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Host.memberwiseClone.Invoke(component, null);
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                    Host.behaviours.Add(behaviour);
                }
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
            if (parent == null) Host.Awaken(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            var method = Host.Method(GetType(), methodName);
            if (method == null)
                Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
            else
                Host.invokes.Add(new Host.Invocation { target = this, method = method, time = Host.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method.Name == methodName);

        /// <summary>
        /// Returns nothing and starts the routine even on an inactive object, where Unity returns a
        /// Coroutine and refuses to start it.
        /// </summary>
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));

        // Runs at once up to the first yield.
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Coroutine { owner = this, routine = routine });

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.time;
    }

    public static class Application
    {
        public static int loadedLevel => Host.loadedLevel;

        public static void LoadLevel(int index) => Host.pendingLoad = index;

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
            else Host.pendingLoad = index;
        }

        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log($"Application.OpenURL(\"{url}\")");

        public static void Quit()
        {
            Debug.Log("Application.Quit()");
            Host.quit = true;
        }
    }

    // Kept in a file in the working directory, so values last from one run to the next.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        internal static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Writes the file on every SetInt, while Unity keeps changes in memory until Save or
            // quitting.
            File.WriteAllLines(file, Values.Select(p => $"{p.Key}={p.Value}"));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// Draws nothing, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed value, while Unity reports the real screen width.
        /// </summary>
        public static int width = 1280;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class SerializeField : Attribute { }

    // The host's side of the engine: the scenes in build order and the frame loop that play/ runs.
    public static class Host
    {
        internal class Invocation { public MonoBehaviour target; public MethodInfo method; public double time; public float repeatRate; }
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public double wakeTime; public long wakeFrame; }

        public const float FrameTime = 1 / 60f;
        const double fixedStep = 0.02;
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time, fixedTime;
        internal static long frame;
        internal static int loadedLevel, pendingLoad = -1;
        internal static bool loading;
        public static bool quit;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.Values;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Builds the scene at once: every object of the scene before is dropped with its invokes and coroutines.
        public static void LoadScene(int index)
        {
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyed.Clear();
            loadedLevel = index;
            pendingLoad = -1;
            loading = true;
            scenes[index].build();
            loading = false;
            foreach (var gameObject in objects.ToList()) Awaken(gameObject);
        }

        public static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));

        // Runs the frames of that many seconds of real time.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (var behaviour in Running().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            for (; fixedTime + fixedStep <= time; fixedTime += fixedStep)
                foreach (var behaviour in Running().ToList()) Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Running().ToList()) Call(behaviour, "Update");
            foreach (var invocation in invokes.Where(i => i.time <= time).OrderBy(i => i.time).ToList())
            {
                if (invocation.repeatRate < 0) invokes.Remove(invocation);
                else invocation.time += invocation.repeatRate;
                Safe(() => invocation.method.Invoke(invocation.target, null));
            }
            foreach (var coroutine in coroutines.Where(c => frame >= c.wakeFrame && time >= c.wakeTime).ToList())
            {
                coroutines.Remove(coroutine);
                if (coroutine.owner.gameObject.activeInHierarchy) Step(coroutine);
            }
            foreach (var gameObject in destroyed.ToList()) Drop(gameObject);
            destroyed.Clear();
            if (pendingLoad >= 0) LoadScene(pendingLoad);
        }

        static IEnumerable<MonoBehaviour> Running() => behaviours.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy);

        static void Drop(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToList()) Drop(child.gameObject);
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
            behaviours.RemoveAll(b => b.gameObject == gameObject);
            invokes.RemoveAll(i => i.target.gameObject == gameObject);
            coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
        }

        // Awake for each behaviour of an active object, and its children, that has not had it yet.
        internal static void Awaken(GameObject gameObject)
        {
            if (loading || !gameObject.activeInHierarchy) return;
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var child in gameObject.transform.children.ToList()) Awaken(child.gameObject);
        }

        // Runs a coroutine to its next yield: null or a number waits a frame, WaitForSeconds that much game time.
        internal static void Step(Coroutine coroutine)
        {
            bool more = false;
            Safe(() => more = coroutine.routine.MoveNext());
            if (!more) return;
            coroutine.wakeFrame = frame + 1;
            coroutine.wakeTime = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            coroutines.Add(coroutine);
        }

        // The method, public or not, that SendMessage and Invoke call by that name.
        public static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            var method = Method(behaviour.GetType(), name);
            if (method != null) Safe(() => method.Invoke(behaviour, null));
        }

        // An exception is logged and the frame goes on, as in the engine.
        internal static void Safe(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.LogError($"{inner.GetType().Name}: {inner.Message}");
            }
        }
    }
}
