// A plain stand-in for the Unity 4 engine, the host of the game's scripts: it is not Unity and rebuilds none
// of it. It keeps a scene of objects, runs Start, Update, coroutines, invokes and trigger messages on scaled
// time, moves rigidbodies, answers raycasts and takes its input, screen and scenes from the host (Host below),
// written from what the scripts call (see ../../../shared/engine.md). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, rate;
            internal bool cancelled;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();
        internal static string queuedLoad;
        internal static int frame;

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static bool Live(Component c) => !c.destroyed && !c.go.destroyed && c.go.inScene;

        // Calls a script's method by name, public or not, as Unity does; an exception is printed and survived.
        internal static object Call(MonoBehaviour target, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException, target, method); return null; }
        }

        static void Report(Exception e, MonoBehaviour target, string method) =>
            Host.Print("error: " + e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + method + ")");

        internal static void Resume(Coroutine co)
        {
            try
            {
                if (!co.steps.MoveNext()) { coroutines.Remove(co); return; }
            }
            catch (Exception e)
            {
                coroutines.Remove(co);
                Report(e, co.owner, "coroutine");
                return;
            }
            co.resumeFrame = frame + 1;
            // Only WaitForSeconds delays by time here; any other yielded value, a Coroutine
            // included, resumes the routine on the next frame, whereas Unity makes a routine that
            // yields a Coroutine wait until that one has finished.
            co.resumeTime = co.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                if (b.started || !Live(b)) continue;
                b.started = true;
                if (Call(b, "Start") is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled).ToList())
                if (Live(b)) Call(b, "Update");

            foreach (Invoke i in invokes.ToList())
            {
                if (i.cancelled || !Live(i.owner)) { invokes.Remove(i); continue; }
                if (Time.time < i.due) continue;
                Call(i.owner, i.method);
                i.due += i.rate;
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!Live(co.owner)) coroutines.Remove(co);
                else if (frame >= co.resumeFrame && Time.time >= co.resumeTime) Resume(co);
            }

            // Physics advances once per frame by the frame's scaled delta, while Unity steps it on
            // its own fixed timestep, so a Unity frame can hold several physics steps or none.
            Physics.Step(Time.deltaTime);

            foreach (var d in destroys.ToList())
                if (Time.time >= d.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }

            if (queuedLoad != null) Load();
        }

        /// <summary>
        /// Destroying only marks the object and its components as destroyed; no OnDestroy or
        /// OnDisable message is sent, as Unity would send.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parent = null;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            target.destroyed = true;
        }

        internal static void Load()
        {
            string name = queuedLoad;
            queuedLoad = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Host.Print("error: no scene named " + name);
                return;
            }
            foreach (GameObject g in objects.ToList())
                if (!g.transform.root.gameObject.kept) DestroyNow(g);
            Application.loadedLevelName = name;
            Host.Print("load scene " + name);
            build();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        internal static string key, keyBefore; // the key held in this frame and in the one before
        internal static float horizontal;
        internal static bool tapped;
        internal static Vector3 mouse, tilt;

        public static bool GetKeyDown(string name) => key == name && keyBefore != name;
        /// <summary>
        /// Every KeyCode but Escape reads as never pressed here.
        /// </summary>
        public static bool GetKeyDown(KeyCode code) => code == KeyCode.Escape && GetKeyDown("escape");
        public static bool GetKey(KeyCode code) => code == KeyCode.Escape && key == "escape";
        /// <summary>
        /// Any axis but Horizontal reads 0, while Unity raises an error for an axis name that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
        public static Vector3 mousePosition => mouse;
        public static Vector3 acceleration => tilt;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        /// <summary>
        /// A null message is passed on as null, where Unity logs the word Null.
        /// </summary>
        public static void Log(object message) => Host.Print(message?.ToString());
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        internal static bool quit;

        // The scene changes at the end of the frame.
        public static void LoadLevel(string name) => Engine.queuedLoad = name;

        public static void Quit()
        {
            // Quitting only sets a flag for the host and prints; the program keeps running, unlike
            // a Unity player.
            quit = true;
            Host.Print("quit");
        }

        public static void OpenURL(string url) => Host.Print("open url " + url);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        internal static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Each change is written to the file at once, while Unity holds prefs in memory until
            // PlayerPrefs.Save or quitting.
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        static IEnumerable<Collider> Colliders() =>
            Engine.objects.ToList().Select(o => o.collider).Where(c => c != null && c.enabled && !c.go.destroyed);

        // Moves every body whose scripts have started, then sends trigger enter, stay and exit to them.
        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = Engine.objects.ToList().Select(o => o.rigidbody)
                .Where(b => b != null && b.gameObject.components.OfType<MonoBehaviour>().All(s => s.started)).ToList();
            foreach (Rigidbody b in bodies)
            {
                // Gravity acts on every started body, and no body is ever stopped by another,
                // where Unity resolves solid collisions.
                b.velocity += gravity * dt;
                b.transform.position += b.velocity * dt;
            }
            foreach (Rigidbody b in bodies)
            {
                Collider own = b.collider;
                if (b.destroyed || own == null || !own.enabled) continue;
                own.Bounds(out Vector3 min, out Vector3 max);
                foreach (Collider other in Colliders().Where(c => c.transform.root != b.transform.root))
                {
                    other.Bounds(out Vector3 otherMin, out Vector3 otherMax);
                    bool overlap = min.x <= otherMax.x && max.x >= otherMin.x && min.y <= otherMax.y && max.y >= otherMin.y && min.z <= otherMax.z && max.z >= otherMin.z;
                    bool was = Engine.touching.Contains((b, other));
                    if (overlap) Engine.touching.Add((b, other));
                    else Engine.touching.Remove((b, other));
                    // Every overlap counts as a trigger and the message goes only to the
                    // rigidbody's own scripts, while Unity also tells the other collider's object
                    // and sends OnCollision messages for colliders that are not triggers.
                    string message = overlap ? (was ? "OnTriggerStay" : "OnTriggerEnter") : was ? "OnTriggerExit" : null;
                    if (message != null)
                        foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                            if (!b.gameObject.destroyed) Engine.Call(script, message, other);
                }
            }
            Engine.touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed || !p.Item2.enabled);
        }

        // The nearest enabled collider in front of the ray's origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (Collider c in Colliders())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                // Entry starts at 0, so a box holding the ray's origin is hit at distance 0;
                // Unity's raycasts do not report colliders that contain the origin.
                float enter = 0, exit = float.PositiveInfinity;
                bool missed = false;
                foreach (int axis in new[] { 0, 1, 2 })
                {
                    float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                    float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-9f) { missed |= o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (missed || enter > exit || enter >= nearest) continue;
                nearest = enter;
                hitInfo.collider = c;
                hitInfo.point = ray.origin + ray.direction * enter;
            }
            return hitInfo.collider != null;
        }
    }

    // The host-facing part: what the example program (and the tests) use in place of Unity's editor and player.
    public static class Host
    {
        public static Action<string> Print = Console.WriteLine;

        public static bool HasQuit => Application.quit;

        // Forgets every scene object, prefab, time, input and saved setting; prefs are kept in a file when one is named.
        public static void Reset(string prefsFile)
        {
            Engine.objects.Clear();
            Engine.destroys.Clear();
            Engine.coroutines.Clear();
            Engine.invokes.Clear();
            Engine.scenes.Clear();
            Engine.touching.Clear();
            Engine.queuedLoad = null;
            Time.time = 0;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Application.quit = false;
            SetFrameInput(null, 0, null);
            Input.keyBefore = null;
            Input.tilt = Vector3.zero;
            PlayerPrefs.values.Clear();
            PlayerPrefs.file = prefsFile;
            if (prefsFile != null && File.Exists(prefsFile))
                foreach (string[] pair in File.ReadAllLines(prefsFile).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    PlayerPrefs.values[pair[0]] = int.Parse(pair[1]);
        }

        public static void RegisterScene(string name, Action builder) => Engine.scenes[name] = builder;

        // Takes an object (and its children) out of the scene, to stand as a prefab that Instantiate copies.
        public static GameObject MakePrefab(GameObject prefab)
        {
            Engine.objects.Remove(prefab);
            prefab.inScene = false;
            foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
            return prefab;
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void Seed(int seed) => Random.source = new System.Random(seed);

        // Input for the next frame: a key pressed, the Horizontal axis, a tap at a screen pixel (or none).
        public static void SetFrameInput(string key, float horizontal, Vector3? tap)
        {
            Input.key = key;
            Input.horizontal = horizontal;
            Input.tapped = tap.HasValue;
            if (tap.HasValue) Input.mouse = tap.Value;
        }

        public static void SetTilt(float y) => Input.tilt = new Vector3(0, y, 0);

        // One frame of the given real length; the frame's input is used up.
        public static void Step(float seconds)
        {
            Engine.Step(seconds);
            Input.keyBefore = Input.key;
            SetFrameInput(null, 0, null);
        }

        public static void LoadFirstScene(string name)
        {
            Engine.queuedLoad = name;
            Engine.Load();
        }

        public static List<GameObject> SceneRoots() => Engine.objects.Where(o => o.transform.parent == null).ToList();
    }
}
