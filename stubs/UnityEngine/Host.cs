// Stand-in for the engine's player loop and its services (Time, Input, Application, SceneManager,
// Debug, PlayerPrefs): Host is what the engine's player does, called by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The calls the engine's player makes: the scenes in build order, loading one, running frames,
    /// pressing keys, and prefabs outside any scene.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int activeScene = -1;
        static int sceneToLoad = -1;
        static int frame;

        /// <summary>
        /// Adds a scene at the end of the build order, built by the given code when it loads.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>
        /// Loads the scene of that name now.
        /// </summary>
        public static void Load(string name)
        {
            Request(name);
            Switch();
        }

        /// <summary>
        /// Runs frames, each one fixed step, for that much time at a time scale of 1.
        /// </summary>
        public static void Run(float seconds)
        {
            // Every frame here lasts exactly one fixed step, unlike Unity, where frame length
            // varies. Running for a time therefore rounds to whole steps, with at least one frame,
            // so 0.05 seconds gives 2 frames.
            for (int i = Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Presses the key; Input.GetKeyDown answers true for it in the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        /// <summary>
        /// Makes an object outside any scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.prefab = true;
            return prefab;
        }

        internal static List<GameObject> Live()
        {
            return objects.Where(g => g.live).ToList();
        }

        internal static List<T> Live<T>()
        {
            return Live().SelectMany(g => g.components).OfType<T>().ToList();
        }

        static void Frame()
        {
            frame++;
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();
            // Unity measures deltaTime from real frame time and can run FixedUpdate zero or
            // several times in a frame. This stub always uses one fixed step, runs FixedUpdate at
            // most once per frame, and skips it while timeScale is 0.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour script in Live<Behaviour>().Where(s => !s.started && s.gameObject.live))
            {
                script.started = true;
                Call(script, "Start");
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics.Step();
            }
            Each("Update");
            foreach (AI.NavMeshAgent agent in Live<AI.NavMeshAgent>())
            {
                agent.Move();
            }
            foreach (Behaviour script in Live<Behaviour>())
            {
                foreach (Routine routine in script.routines.ToList())
                {
                    // Only WaitForSeconds is honoured here. Any other yielded value just resumes
                    // the routine in the next frame, unlike Unity, where a value such as
                    // WaitForEndOfFrame or a nested coroutine sets its own wait.
                    if (frame > routine.frame && Time.time >= routine.until && script.routines.Remove(routine))
                    {
                        Step(script, routine.steps);
                    }
                }
            }
            Each("OnGUI");
            foreach (KeyValuePair<Object, float> due in destroys.ToList())
            {
                if (Time.time >= due.Value && destroys.Remove(due))
                {
                    Remove(due.Key);
                }
            }
            if (sceneToLoad >= 0)
            {
                Switch();
            }
        }

        static void Each(string method)
        {
            foreach (Behaviour script in Live<Behaviour>())
            {
                if (script.started && script.gameObject.live)
                {
                    Call(script, method);
                }
            }
        }

        /// <summary>
        /// Calls a script's method by name, private ones too, as the engine does; what it throws is
        /// logged and the frame goes on.
        /// </summary>
        internal static void Call(Behaviour script, string method, params object[] args)
        {
            string key = script.GetType().FullName + "." + method;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                found = methods[key] = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                if (found != null)
                {
                    found.Invoke(script, found.GetParameters().Length == 0 ? null : args);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Send(GameObject target, string method, object value)
        {
            foreach (Behaviour script in target.components.OfType<Behaviour>().ToList())
            {
                Call(script, method, value);
            }
        }

        internal static void Step(Behaviour script, IEnumerator steps)
        {
            if (steps.MoveNext())
            {
                WaitForSeconds wait = steps.Current as WaitForSeconds;
                script.routines.Add(new Routine { steps = steps, frame = frame, until = Time.time + (wait == null ? 0 : wait.seconds) });
            }
        }

        internal static void Activate(GameObject target, bool on)
        {
            if (!target.inScene)
            {
                return;
            }
            foreach (Behaviour script in target.components.OfType<Behaviour>().ToList())
            {
                if (on)
                {
                    Wake(script);
                }
                else
                {
                    Sleep(script);
                }
            }
            foreach (Transform child in target.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        internal static void Wake(Behaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            if (!script.enabledNow)
            {
                script.enabledNow = true;
                Call(script, "OnEnable");
            }
        }

        static void Sleep(Behaviour script)
        {
            script.routines.Clear();
            if (script.enabledNow)
            {
                script.enabledNow = false;
                Call(script, "OnDisable");
            }
        }

        static void Remove(Object target)
        {
            Component part = target as Component;
            if (part != null)
            {
                if (part is Behaviour)
                {
                    Sleep((Behaviour)part);
                }
                part.gameObject.components.Remove(part);
                return;
            }
            GameObject gone = (GameObject)target;
            if (gone.removed)
            {
                return;
            }
            foreach (Transform child in gone.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            foreach (Behaviour script in gone.components.OfType<Behaviour>())
            {
                Sleep(script);
            }
            gone.removed = true;
            objects.Remove(gone);
            if (gone.transform.parent != null)
            {
                gone.transform.parent.children.Remove(gone.transform);
            }
        }

        internal static void Request(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            sceneToLoad = index;
        }

        internal static void Request(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            sceneToLoad = index;
        }

        static void Switch()
        {
            if (sceneToLoad < 0)
            {
                return;
            }
            foreach (GameObject old in objects.Where(g => g.transform.parent == null).ToList())
            {
                Remove(old);
            }
            objects.Clear();
            destroys.Clear();
            activeScene = sceneToLoad;
            sceneToLoad = -1;
            scenes[activeScene].Value();
        }

        internal static string SceneName(int index)
        {
            return scenes[index].Key;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// Only Escape is defined, unlike Unity's KeyCode, which names every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public enum LogType { Error, Log }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event Action quitting;
        public static event LogCallback logMessageReceived;

        public static void LoadLevel(string name)
        {
            Host.Request(name);
        }

        /// <summary>
        /// Unlike Unity, which ends the player, this only raises quitting. Nothing stops unless a
        /// listener, such as the example's loop, acts on that event.
        /// </summary>
        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }

        internal static void Logged(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(text);
            if (logMessageReceived != null)
            {
                logMessageReceived(text, "", type);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Logged(message, LogType.Log);
        }

        public static void LogError(object message)
        {
            Application.Logged(message, LogType.Error);
        }

        /// <summary>
        /// Empty body: nothing is drawn, whereas Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, and they are lost when the run ends, unlike Unity, which saves
        /// PlayerPrefs between runs. A missing key reads as 0, as it does in Unity.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Host.SceneName(buildIndex); } }
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return Host.objects.Where(g => g.inScene && g.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Request(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene };
        }
    }
}
