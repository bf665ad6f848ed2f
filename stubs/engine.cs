// Stand-in for the Unity engine's own part: the frame loop, coroutines, Invoke, scene loading,
// Time, Application, SceneManager, Screen, Debug, PlayerPrefs, Input and GUI. Unity is not rebuilt:
// this plain stand-in runs the scripts' callbacks by name as the engine does, and gives a host (the
// example, the tests) the calls it needs to play the engine's part: build scenes, step frames, tap.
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
        class routine { public MonoBehaviour owner; public IEnumerator body; public string method; public int wake_frame; public double wake_time; public WWW www; }
        class pending { public Object target; public string method; public double due; }

        public static float step_seconds = 0.02f;
        public static int frame;
        public static string scene;
        public static bool quit_requested;
        public static List<string> output = new List<string>(), errors = new List<string>();
        public static Action<string> on_line = Console.WriteLine;

        internal static double clock;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<string> gui_clicks = new HashSet<string>();
        static List<routine> routines = new List<routine>();
        static List<pending> invokes = new List<pending>(), destroys = new List<pending>();
        static List<string> scene_names = new List<string>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static string pending_scene;
        static bool building;

        public static void log(string line)
        {
            output.Add(line);
            if (on_line != null) on_line(line);
        }

        // Host side: forget every object and all engine state, as a fresh start of the game.
        public static void reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); output.Clear(); errors.Clear(); gui_clicks.Clear();
            pending_scene = scene = null;
            quit_requested = false;
            frame = 0;
            clock = 0;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.Android;
            Input.mousePosition = Vector3.zero;
            Input.axes.Clear();
        }

        public static void register_scene(string name, Action builder)
        {
            if (!builders.ContainsKey(name)) scene_names.Add(name);
            builders[name] = builder;
        }

        public static IEnumerable<GameObject> live() { return objects.Where(go => !go.asset).ToArray(); }

        // Host side: a prefab is kept out of the scene; Instantiate makes live copies of it.
        public static GameObject make_prefab(GameObject go)
        {
            foreach (GameObject o in go.tree()) o.asset = true;
            return go;
        }

        public static void click(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.clicked = true; }
        public static void click_gui(string text) { gui_clicks.Add(text); }
        public static void hold(UI.Button button, bool down) { button.held = down; }

        internal static void request_load(string name)
        {
            if (!builders.ContainsKey(name))
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else
                pending_scene = name;
        }

        internal static void request_load(int index) { request_load(index >= 0 && index < scene_names.Count ? scene_names[index] : "#" + index); }

        // Host side: loads at once; in a frame, SceneManager.LoadScene waits for the frame's end.
        public static void load_scene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.kept) destroy_now(go);
            GameObject[] survivors = live().ToArray();
            scene = name;
            Application.loadedLevel = scene_names.IndexOf(name);
            Debug.Log("scene " + name + " loaded");
            building = true;
            try { builders[name](); } finally { building = false; }
            foreach (GameObject go in live().Except(survivors).ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) wake(c, true);
            foreach (GameObject go in survivors)
                foreach (Component c in go.components.ToArray())
                {
                    MethodInfo m = method(c.GetType(), "OnLevelWasLoaded", true);
                    if (m != null) call(c, m, new object[] { Application.loadedLevel });
                }
            end_destroys();
        }

        public static void run_seconds(float seconds) { step((int)Math.Round(seconds / step_seconds)); }

        public static void step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) one_frame();
        }

        static void one_frame()
        {
            // Every frame lasts step_seconds, scaled by timeScale, unlike Unity, whose frames last
            // the real time that passed.
            Time.deltaTime = step_seconds * Time.timeScale;
            foreach (Behaviour b in behaviours())
                if (!b.started && b.awoken && usable(b)) { b.started = true; callback(b, "Start"); }
            run("Update");
            foreach (routine r in routines.ToArray())
                if (routines.Contains(r) && frame >= r.wake_frame && clock >= r.wake_time && (r.www == null || r.www.isDone)) advance(r);
            foreach (pending i in invokes.Where(i => clock >= i.due).ToArray())
            {
                invokes.Remove(i);
                if (i.target != null) callback((Behaviour)i.target, i.method);
            }
            run("LateUpdate");
            foreach (Behaviour b in behaviours())
                if (b.started && usable(b) && method(b.GetType(), "OnAnimatorMove", false) != null && b.GetComponentInChildren<Animator>() != null)
                    callback(b, "OnAnimatorMove");
            // OnGUI runs once a frame here, while Unity calls it several times a frame, once for
            // each GUI event.
            run("OnGUI");
            gui_clicks.Clear();
            Input.clicked = false;
            end_destroys();
            frame++;
            clock += Time.deltaTime;
            if (pending_scene != null)
            {
                string next = pending_scene;
                pending_scene = null;
                load_scene(next);
            }
        }

        internal static Behaviour[] behaviours() { return live().SelectMany(go => go.components.OfType<Behaviour>()).ToArray(); }
        static bool usable(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void run(string name)
        {
            foreach (Behaviour b in behaviours())
                if (b.started && usable(b)) callback(b, name);
        }

        internal static GameObject game_object(Object obj) { return obj as GameObject ?? ((Component)obj).gameObject; }

        // Awake once, then OnEnable, when the component's object is active.
        internal static void wake(Component c, bool enable)
        {
            Behaviour b = c as Behaviour;
            if (building || b == null || c.gameObject.asset || c.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                callback(b, "Awake");
            }
            if (enable && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) callback(b, "OnEnable");
        }

        internal static void activate(GameObject go)
        {
            foreach (GameObject o in go.tree())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray()) wake(c, true);
        }

        internal static void deactivate(GameObject go)
        {
            if (building || go.asset) return;
            foreach (GameObject o in active_part(go).ToArray())
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                {
                    routines.RemoveAll(r => r.owner == b);
                    if (b.awoken && b.enabled) callback(b, "OnDisable");
                }
        }

        static IEnumerable<GameObject> active_part(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active_self)
                    foreach (GameObject o in active_part(child.gameObject)) yield return o;
        }

        internal static GameObject clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = copy_tree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
                        else if (value is Object[] array)
                        {
                            Array mapped = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
                            for (int i = 0; i < array.Length; i++) mapped.SetValue(array[i] != null && map.ContainsKey(array[i]) ? map[array[i]] : array[i], i);
                            f.SetValue(c, mapped);
                        }
                    }
            return copy;
        }

        static GameObject copy_tree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name);
            go.tag = original.tag;
            go.active_self = original.active_self;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)c.copy();
                copy.destroyed = false;
                if (copy is Behaviour b) b.awoken = b.started = false;
                go.attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children) copy_tree(child.gameObject, go.transform, map);
            return go;
        }

        internal static void destroy_later(Object obj, float seconds) { destroys.Add(new pending { target = obj, due = clock + seconds - 1e-4 }); }

        static void end_destroys()
        {
            foreach (pending d in destroys.Where(d => clock >= d.due).ToArray())
            {
                destroys.Remove(d);
                destroy_now(d.target);
            }
        }

        static void destroy_now(Object obj)
        {
            if (obj == null) return;
            if (obj is Component component)
            {
                // A destroyed component gets no OnDisable or OnDestroy call here, and its
                // coroutines keep running, unlike Unity, which calls both and stops them.
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            GameObject go = (GameObject)obj;
            List<GameObject> all = go.tree().ToList();
            foreach (GameObject o in all)
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                {
                    if (b.awoken && b.enabled && o.activeInHierarchy) callback(b, "OnDisable");
                    if (b.awoken) callback(b, "OnDestroy");
                }
            go.transform.parent = null;
            foreach (GameObject o in all)
            {
                o.destroyed = true;
                objects.Remove(o);
                foreach (Component c in o.components) c.destroyed = true;
                routines.RemoveAll(r => r.owner.gameObject == o);
            }
        }

        // Finds a method of any visibility by name, the one with a parameter first when a value is sent.
        internal static MethodInfo method(Type type, string name, bool with_value)
        {
            if (methods.TryGetValue((type, name, with_value), out MethodInfo found)) return found;
            List<MethodInfo> all = new List<MethodInfo>();
            for (Type t = type; t != null; t = t.BaseType)
                all.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
            found = all.OrderBy(m => m.GetParameters().Length == (with_value ? 1 : 0) ? 0 : 1).FirstOrDefault();
            methods[(type, name, with_value)] = found;
            return found;
        }

        internal static void callback(Behaviour b, string name)
        {
            MethodInfo m = method(b.GetType(), name, false);
            if (m != null && m.GetParameters().Length == 0) call(b, m, null);
        }

        // Calls as the engine does: an exception is logged and the game goes on; an IEnumerator
        // method is started as a coroutine.
        public static object call(Component c, MethodInfo m, object[] args)
        {
            object result = null;
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { log_exception(e.InnerException); }
            if (result is IEnumerator routine && c is MonoBehaviour mb) start_coroutine(mb, routine, m.Name);
            return result;
        }

        static void log_exception(Exception e)
        {
            string trace = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + trace);
        }

        internal static void start_coroutine(MonoBehaviour owner, IEnumerator body, string method)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return;
            }
            routine r = new routine { owner = owner, body = body, method = method };
            routines.Add(r);
            advance(r);
        }

        static void advance(routine r)
        {
            bool more = false;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { log_exception(e); }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wake_frame = frame + 1;
            r.wake_time = r.body.Current is WaitForSeconds wait ? clock + wait.seconds - 1e-4 : 0;
            r.www = r.body.Current as WWW;
        }

        internal static void stop_coroutines(MonoBehaviour owner, string method)
        {
            routines.RemoveAll(r => r.owner == owner && (method == null || r.method == method));
        }

        internal static void invoke(MonoBehaviour owner, string method, float seconds)
        {
            invokes.Add(new pending { target = owner, method = method, due = clock + seconds - 1e-4 });
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.clock; } }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// Stays Android unless a host sets it, while Unity reports the platform the game really
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Only logs the address; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.log("OpenURL " + url); }

        public static void Quit()
        {
            // The game does not end here; OnApplicationQuit is called at once and quit_requested
            // is set for a host to read, while Unity closes the player.
            Engine.log("Application.Quit");
            Engine.quit_requested = true;
            foreach (Behaviour b in Engine.behaviours()) Engine.callback(b, "OnApplicationQuit");
        }

        public static void LoadLevel(int index) { Engine.request_load(index); }
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
        /// <summary>
        /// Fixed sizes here; Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280, height = 800;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }

        public static void LogError(object message)
        {
            Engine.errors.Add(message.ToString());
            Engine.log("ERROR " + message);
        }
    }

    // Values live in memory; Save writes them to file, which the next start reads with load.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static string file;

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int default_value = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : default_value; }
        public static float GetFloat(string key, float default_value = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : default_value; }
        public static string GetString(string key, string default_value = "") { return values.TryGetValue(key, out object v) && v is string s ? s : default_value; }

        public static string describe() { return string.Join("\n", values.OrderBy(kv => kv.Key).Select(kv => kv.Key + " = " + kv.Value)); }

        public static void Save()
        {
            // With no file set nothing is written, while Unity's Save always writes to its own
            // storage.
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Value.GetType().Name + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static void load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] p in File.ReadAllLines(path).Select(line => line.Split('\t')))
                values[p[1]] = p[0] == "Int32" ? int.Parse(p[2]) : p[0] == "Single" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
        }
    }

    public static class Input
    {
        internal static bool clicked;
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        /// <summary>
        /// Only button 0 is ever down here; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }
        public static float GetAxis(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0; }
        public static void set_axis(string axis, float value) { axes[axis] = value; }
    }

    public class GUIStyle { }

    public static class GUI
    {
        // True in the frame after a host clicked the button with this text.
        public static bool Button(Rect position, string text) { return Engine.gui_clicks.Contains(text); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.request_load(name); }
    }
}
