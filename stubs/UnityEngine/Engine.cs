// Stand-in for the Unity engine, written for this project: the frame loop, scenes, time, input, saved
// preferences, resources and the log. Engine is the host's side of it: example/ registers the scenes,
// loads one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        internal static int? next;
        static bool loading;
        static int frame;

        // Registers a scene in build order; build makes its objects.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // A prefab: an object made by the host that stays out of the scene until it is instantiated.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { inScene = false };
            objects.Remove(go);
            return go;
        }

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(o => o.activeInHierarchy).ToList();

        // Loads a scene at once, as at the host's start: normal time, no frame rate set, nothing held.
        public static void Load(string name)
        {
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Input.Next(new string[0], new Dictionary<string, float>());
            Application.LoadLevel(name);
            EndOfFrame();
        }

        // One frame with these buttons and axes held and these pairs of objects, by name, touching.
        public static void Frame(ICollection<string> buttons, IDictionary<string, float> axes, ICollection<(string, string)> contacts)
        {
            frame++;
            Input.Next(buttons, axes);
            // Each frame lasts exactly 1/targetFrameRate seconds, or 1/60 when no rate is set, so
            // a rate of 30 gives 0.0333; Unity measures the real time of each frame instead.
            Time.unscaledDeltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            StartAll();
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once per frame with the frame's own time step, where Unity runs
                // it zero or more times per frame on a fixed step.
                Each("FixedUpdate");
                foreach (Rigidbody2D body in ActiveObjects.SelectMany(o => o.GetComponents<Rigidbody2D>())) body.Step(Time.deltaTime);
                Touch(contacts);
            }
            StartAll();
            Each("Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.frame == frame || !routines.Contains(r)) continue;
                r.wait -= Time.deltaTime;
                if (r.wait <= 0) Advance(r);
            }
            Each("LateUpdate");
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (GameObject go in doomed.ToList())
            {
                go.transform.parent = null;
                Kill(go);
            }
            doomed.Clear();
            if (next == null) return;
            int index = next.Value;
            next = null;
            foreach (GameObject go in objects.ToList()) Kill(go);
            routines.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            Console.WriteLine("load " + scenes[index].name);
            loading = true;
            scenes[index].build();
            loading = false;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Awaken(go);
        }

        static void Kill(GameObject go)
        {
            // Objects go without OnDisable or OnDestroy, which Unity calls on the scripts of a
            // destroyed object.
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) Kill(child.gameObject);
        }

        static List<MonoBehaviour> Scripts() => ActiveObjects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        // Awake for each script of an active object in the scene, and of its children, when it comes alive.
        internal static void Awaken(GameObject go)
        {
            if (loading || !go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>().Where(m => !m.awoken))
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            foreach (Transform child in go.transform) Awaken(child.gameObject);
        }

        static void StartAll()
        {
            foreach (MonoBehaviour m in Scripts().Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour m in Scripts())
                if (m.started && m.gameObject.activeInHierarchy) Call(m, method);
        }

        static void Call(MonoBehaviour m, string method)
        {
            if (!messages.TryGetValue((m.GetType(), method), out MethodInfo info))
                messages[(m.GetType(), method)] = info = m.GetType().GetMethod(method, AnyMethod, null, Type.EmptyTypes, null);
            if (info != null) Invoke(m, info, null);
        }

        static void Invoke(MonoBehaviour m, MethodInfo info, object[] args)
        {
            try
            {
                info.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Send(GameObject go, string method, object value, bool requireReceiver)
        {
            bool found = false;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo info = m.GetType().GetMethods(AnyMethod).FirstOrDefault(i => i.Name == method && i.GetParameters().Length <= 1);
                if (info == null) continue;
                found = true;
                ParameterInfo[] ps = info.GetParameters();
                // A string argument is converted to the receiver's parameter type, so "3" reaches
                // an int parameter as 3; Unity does no such conversion.
                if (ps.Length == 1 && value is string s && ps[0].ParameterType != typeof(string))
                    value = Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture);
                Invoke(m, info, ps.Length == 0 ? null : new[] { value });
            }
            if (!found && requireReceiver) Debug.Log("SendMessage " + method + " has no receiver!");
        }

        // Touching objects get OnTriggerEnter2D and OnCollisionEnter2D on the first frame, OnTriggerStay2D on each.
        static void Touch(ICollection<(string, string)> contacts)
        {
            var now = new HashSet<(GameObject, GameObject)>();
            foreach ((string a, string b) in contacts)
            {
                GameObject x = GameObject.Find(a), y = GameObject.Find(b);
                if (!x || !y) continue;
                bool first = !touching.Contains((x, y));
                now.Add((x, y));
                foreach ((GameObject self, GameObject other) in new[] { (x, y), (y, x) })
                {
                    if (first)
                    {
                        // Each contact gets both Enter messages whether or not the objects carry
                        // colliders, and no Exit message or OnCollisionStay2D comes, unlike Unity.
                        Send(self, "OnTriggerEnter2D", new Collider2D { gameObject = other }, false);
                        Send(self, "OnCollisionEnter2D", new Collision2D { gameObject = other }, false);
                    }
                    Send(self, "OnTriggerStay2D", new Collider2D { gameObject = other }, false);
                }
            }
            touching = now;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        // Runs a coroutine to its next yield; it ends with its script's object.
        static void Advance(Routine r)
        {
            bool more = false;
            if (r.owner && r.owner.gameObject.activeInHierarchy)
            {
                try
                {
                    more = r.body.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            r.frame = frame;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName => Engine.scenes[loadedLevel].name;

        // The scene loads at the end of the frame; an unknown name is reported and nothing loads.
        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index < 0) Console.WriteLine("no scene named " + name);
            else LoadLevel(index);
        }

        public static void LoadLevel(int index) => Engine.next = index;
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        // The frame time that goes on while timeScale is 0.
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static IDictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Next(ICollection<string> buttons, IDictionary<string, float> axisValues)
        {
            before = held;
            held = new HashSet<string>(buttons);
            axes = axisValues;
        }

        /// <summary>
        /// A button that is not held is simply false here, where Unity throws for a name missing
        /// from its Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);

        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && before.Contains(buttonName);

        /// <summary>
        /// Unknown axes give 0 rather than Unity's exception, and values come back as given,
        /// without the smoothing Unity applies to keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    // Kept in a file, so records survive between runs.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Write(string key, string value)
        {
            // Each Set rewrites the file at once, where Unity keeps values until Save or quitting.
            Dictionary<string, string> all = Read();
            all[key] = value;
            File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
        }

        public static float GetFloat(string key, float defaultValue = 0) =>
            Read().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetFloat(string key, float value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void SetString(string key, string value) => Write(key, value);
    }

    // Reads a TextAsset from Resources/NAME.txt beside the program.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
