// Stand-in for the Unity engine: the host surface (Engine) that runs frames, scenes, input and
// physics events, and the static services the scripts call (Time, Input, Debug, Application,
// JsonUtility, Resources, SceneManager).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Scene name -> builder that creates that scene's objects.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        internal static string ActiveScene = "";
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<Routine> Routines = new List<Routine>();
        static readonly List<KeyValuePair<GameObject, double>> Doomed = new List<KeyValuePair<GameObject, double>>();
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static double now;
        static int frame;

        // Set by Application.Quit.
        public static bool QuitRequested;

        sealed class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public double At;
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            now += dt;
            frame++;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.Started && IsLive(behaviour))
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, with the frame's step as Time.deltaTime.
            // Unity instead runs it zero or more times per frame on its own fixed timestep.
            Each("FixedUpdate");
            Each("Update");
            foreach (Routine routine in Routines.ToArray())
            {
                if (!routine.Owner.gameObject.InScene || !routine.Owner.gameObject.ActiveInHierarchy)
                {
                    Routines.Remove(routine);
                }
                else if (Routines.Contains(routine) && frame >= routine.Frame && now >= routine.At - 1e-6)
                {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<GameObject, double> due in Doomed.Where(d => d.Value <= now + 1e-6).ToList())
            {
                Doomed.Remove(due);
                Kill(due.Key);
            }
            LoadPending();
            Input.Down.Clear();
            Input.ButtonsDown.Clear();
        }

        public static void Run(float seconds, float dt)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--)
            {
                Frame(dt);
            }
        }

        // Sets a serialized field by name, as scene loading does.
        public static void Set(object target, string field, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        // An object outside the scene, for Instantiate and Resources.Load.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.IsPrefab = true;
            Prefabs[name] = prefab;
            return prefab;
        }

        public static void Trigger(GameObject a, GameObject b, bool enter)
        {
            // The trigger messages go to both objects without checking for a Rigidbody2D, which
            // Unity needs on at least one of them before it reports a trigger.
            Touch(a, b, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", b.GetComponent<Collider2D>(), a.GetComponent<Collider2D>());
        }

        public static void Collide(GameObject a, GameObject b, bool enter)
        {
            foreach (Rigidbody2D body in new[] { a.GetComponent<Rigidbody2D>(), b.GetComponent<Rigidbody2D>() })
            {
                if (body != null)
                {
                    body.Contacts += enter ? 1 : -1;
                }
            }
            Touch(a, b, enter ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D(b), new Collision2D(a));
        }

        static void Touch(GameObject a, GameObject b, string message, object toA, object toB)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled || !IsLive(a) || !IsLive(b))
            {
                return;
            }
            Send(a, message, toA);
            Send(b, message, toB);
        }

        public static void Render(Camera camera)
        {
            Camera.current = camera;
            foreach (GameObject go in Objects.Where(IsLive).ToList())
            {
                Send(go, "OnWillRenderObject", null);
            }
        }

        public static void Key(KeyCode key, bool held)
        {
            if (!held)
            {
                Input.Held.Remove(key);
            }
            else if (Input.Held.Add(key))
            {
                Input.Down.Add(key);
            }
        }

        public static void Button(int button, bool held)
        {
            if (!held)
            {
                Input.Buttons.Remove(button);
            }
            else if (Input.Buttons.Add(button))
            {
                Input.ButtonsDown.Add(button);
            }
        }

        public static void Axis(string name, float value)
        {
            Input.Axes[name] = value;
        }

        public static void Pointer(Vector3 position)
        {
            Input.mousePosition = position;
        }

        static bool IsLive(GameObject go)
        {
            return go.InScene && go.ActiveInHierarchy;
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && IsLive(behaviour.gameObject);
        }

        static List<MonoBehaviour> Live()
        {
            return Objects.Where(IsLive).SelectMany(go => go.Components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.Started && IsLive(behaviour))
                {
                    Call(behaviour, method);
                }
            }
        }

        internal static object Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, Members);
            if (info == null)
            {
                return null;
            }
            try
            {
                return info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (MonoBehaviour behaviour in go.Components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, method, arg);
            }
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled)
            {
                Call(behaviour, "OnEnable");
            }
        }

        // Awake (once) and OnEnable for an object that has just become active, and its children.
        internal static void Activate(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.Components.OfType<MonoBehaviour>().ToList())
            {
                Enable(behaviour);
            }
            foreach (Transform child in go.transform.Children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { Owner = owner, Body = body };
            Routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                Routines.Remove(routine);
                return;
            }
            routine.Frame = frame + 1;
            routine.At = now + (routine.Body.Current is WaitForSeconds wait ? wait.Seconds : 0);
        }

        internal static void Destroy(GameObject go, float delay)
        {
            Doomed.Add(new KeyValuePair<GameObject, double>(go, now + delay));
        }

        static void Kill(GameObject go)
        {
            go.transform.Attach(null);
            Bury(go);
        }

        static void Bury(GameObject go)
        {
            go.Destroyed = true;
            Objects.Remove(go);
            foreach (Transform child in go.transform.Children)
            {
                Bury(child.gameObject);
            }
        }

        internal static void Load(string name, AsyncOperation operation)
        {
            if (!Scenes.ContainsKey(name))
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: no builder is registered for it");
                return;
            }
            pendingScene = name;
            pendingOperation = operation;
        }

        static void LoadPending()
        {
            if (pendingScene == null)
            {
                return;
            }
            AsyncOperation operation = pendingOperation;
            if (operation != null && operation.progress < 0.9f)
            {
                operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            pendingOperation = null;
            foreach (GameObject go in Objects.Where(go => go.InScene && go.transform.parent == null).ToList())
            {
                Kill(go);
            }
            ActiveScene = name;
            Scenes[name]();
            if (operation != null)
            {
                operation.progress = 1;
                operation.isDone = true;
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is the step the host passed to Frame, fixed for that frame, rather than measured
        /// time as in Unity.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        A,
        D,
        Space,
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        internal static readonly HashSet<int> Buttons = new HashSet<int>();
        internal static readonly HashSet<int> ButtonsDown = new HashSet<int>();
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return Buttons.Contains(button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return ButtonsDown.Contains(button);
        }

        public static float GetAxis(string axisName)
        {
            // An axis holds only what Engine.Axis set, and 0 otherwise. Keys pressed through
            // Engine.Key do not move any axis, unlike Unity's input axes mapped to keys.
            return Axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static float GetAxisRaw(string axisName)
        {
            // This returns the same value as GetAxis. Unity's GetAxis smooths keyboard input and
            // GetAxisRaw does not.
            return GetAxis(axisName);
        }
    }

    // Writes to standard error, so standard output shows only what the scenes show.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        // The program's folder, where StreamingAssets is copied.
        public static string dataPath
        {
            // Unity's dataPath is the Assets folder in the editor and the data folder beside a
            // built player, not the program's own folder.
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static void Quit()
        {
            // The program keeps running and only the flag is set, whereas a Unity player closes on
            // Quit.
            Engine.QuitRequested = true;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // System.Text.Json writes public properties as well as public fields and skips private
            // [SerializeField] fields. Unity's JsonUtility does the reverse on both counts.
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), Options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // Only objects made with Engine.Prefab can be found, and only under their exact name.
            // Unity searches assets in Resources folders by path. A missing name gives null in
            // both.
            return Engine.Prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName, null);
        }

        // Progress rises over a few frames before the scene loads.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // Progress goes 0.3, 0.6, then 0.9 (capped by Math.Min) at the end of successive
            // frames, and the scene is built on the next frame. In Unity, progress follows the
            // real loading.
            AsyncOperation operation = new AsyncOperation();
            Engine.Load(sceneName, operation);
            return operation;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.ActiveScene };
        }
    }
}
