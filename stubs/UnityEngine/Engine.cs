// Stand-in for the Unity engine's player loop: messages by name, frames, Invoke, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public Component owner;
            public string method;
            public double at;
            public Call(Component owner, string method, double at) { this.owner = owner; this.method = method; this.at = at; }
        }

        const double Epsilon = 1e-6;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<string[]> messages = new List<string[]>();
        static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool settingUp;
        static int pending = -1;
        internal static int activeScene;
        internal static int frameCount;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action setup) { scenes.Add(new KeyValuePair<string, Action>(name, setup)); }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
        internal static string SceneName(int index) { return scenes[index].Key; }

        /// <summary>Clears every object, scene, timer and input, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Destroy(o);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            messages.Clear();
            scenes.Clear();
            pending = -1;
            frameCount = 0;
            quit = false;
            Time.now = 0;
            Time.timeScale = 1;
            Input.Clear();
        }

        /// <summary>Loads the scene at the build index at once, as the engine does on start.</summary>
        public static void Start(int index) { Load(index); }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) Debug.Log("Scene " + index + " couldn't be loaded");
            // The first load asked for in a frame is the one that happens.
            else if (pending < 0) pending = index;
        }

        static void Load(int index)
        {
            pending = -1;
            foreach (GameObject o in objects.ToList())
            {
                if (!o.kept && o.transform.parent == null) Destroy(o);
            }
            activeScene = index;
            settingUp = true;
            try { scenes[index].Value(); }
            finally { settingUp = false; }
            Wake((GameObject)null);
        }

        public static void PressKey(KeyCode key) { Input.down.Add(key); }
        public static void Drag(Vector2 delta) { Input.touches = new[] { new Touch { deltaPosition = delta } }; }
        public static void SendMessage(string objectName, string method, string message) { messages.Add(new[] { objectName, method, message }); }

        /// <summary>Sends a message to every enabled component of every active object.</summary>
        public static void Broadcast(string method, object arg)
        {
            foreach (Component c in objects.SelectMany(o => o.components).Where(c => c.live).ToList()) Send(c, method, arg);
        }

        public static void Frame()
        {
            frameCount++;
            // Messages sent during this frame arrive in the next one.
            List<string[]> arrived = messages.ToList();
            messages.Clear();
            // Every frame lasts exactly 1/60 second times timeScale, whereas the real player's
            // frame time varies.
            Time.deltaTime = Time.timeScale / 60f;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(c => c.live).ToList();
            foreach (MonoBehaviour b in live)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.live && b.started) Send(b, "Update");
            }
            foreach (Call call in invokes.Where(c => c.at <= Time.now + Epsilon).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            foreach (Coroutine co in coroutines.Where(Due).ToList())
            {
                if (coroutines.Contains(co)) Step(co);
            }
            foreach (string[] m in arrived)
            {
                GameObject target = GameObject.Find(m[0]);
                if (target == null) Debug.Log("SendMessage " + m[1] + ": object " + m[0] + " not found");
                else foreach (Component c in target.components.ToList()) Send(c, m[1], m[2]);
            }
            Input.EndFrame();
            if (pending >= 0) Load(pending);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static bool Due(Coroutine co)
        {
            // Only WaitForSeconds waits by time. Any other yielded value, a nested coroutine
            // included, resumes on the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            return co.routine.Current is WaitForSeconds ? co.at <= Time.now + Epsilon : co.frame <= frameCount;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            if (wait != null) co.at = Time.now + wait.seconds;
            co.frame = frameCount + 1;
        }

        /// <summary>Awake (once) and OnEnable for every component of the active objects under root (all if null).</summary>
        internal static void Wake(GameObject root)
        {
            if (settingUp) return;
            foreach (GameObject o in objects.ToList())
            {
                if ((root == null || Under(o, root)) && o.activeInHierarchy)
                {
                    foreach (Component c in o.components.ToList()) Wake(c);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (settingUp || c.destroyed || !c.go.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (!c.live && (!(c is Behaviour b) || b.enabled))
            {
                c.live = true;
                Send(c, "OnEnable");
            }
        }

        /// <summary>OnDisable for the enabled components under root, whose coroutines stop.</summary>
        internal static void Sleep(GameObject root)
        {
            foreach (GameObject o in objects.ToList())
            {
                if (!Under(o, root)) continue;
                foreach (Component c in o.components.ToList())
                {
                    Sleep(c);
                    coroutines.RemoveAll(co => co.owner == c);
                }
            }
        }

        internal static void Sleep(Component c)
        {
            if (!c.live) return;
            c.live = false;
            Send(c, "OnDisable");
        }

        /// <summary>
        /// The removal takes effect at once, whereas Unity's Object.Destroy holds it off until the
        /// end of the current frame.
        /// </summary>
        internal static void Destroy(Object o)
        {
            if (o is Component c)
            {
                if (c.destroyed) return;
                Sleep(c);
                c.destroyed = true;
                c.go.components.Remove(c);
                if (c.awoken) Send(c, "OnDestroy");
                return;
            }
            GameObject go = (GameObject)o;
            if (go.destroyed) return;
            Sleep(go);
            List<Component> parts = new List<Component>();
            foreach (GameObject child in objects.Where(x => Under(x, go)).ToList())
            {
                child.destroyed = true;
                foreach (Component part in child.components) part.destroyed = true;
                parts.AddRange(child.components);
                objects.Remove(child);
            }
            go.transform.parent = null;
            // OnDestroy goes to the components that woke, as in Unity.
            foreach (Component part in parts.Where(p => p.awoken)) Send(part, "OnDestroy");
        }

        static bool Under(GameObject o, GameObject root)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject == root) return true;
            }
            return false;
        }

        /// <summary>Calls a method by name, public or private, as Unity sends its messages.</summary>
        public static object Send(Component c, string method, object arg = null)
        {
            string key = c.GetType().FullName + "." + method;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return null;
        }

        /// <summary>Writes an exception to the log and goes on, as the Unity player does.</summary>
        public static void LogException(Exception e)
        {
            // Only the first line of the stack trace is kept, while Unity's log keeps the whole
            // trace.
            Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + (e.StackTrace ?? "").Split('\n')[0]);
        }
    }
}
