// Stand-in of the Unity player's own loop, for the host program (example/) that does the engine's
// part: it registers the scene builders, runs frames and sets the input. No renderer, no physics
// step, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame advances time by this fixed amount, whereas Unity's frame time follows real
        /// elapsed time.
        /// </summary>
        public const float fStep = 0.02f;
        // Set by Application.Quit
        public static bool bQuit;
        // What the last frame drew: a line per GUI call, then a line per active UI Text
        public static readonly List<string> drawn = new List<string>();

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static string sScene, sQueuedScene;
        internal static bool bBuilding, bClickUsed;
        internal static int frame;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Starts the program anew: every object goes, the preferences are read again.
        public static void Start(string sceneName)
        {
            foreach (GameObject go in objects)
            {
                go.bKept = false;
            }
            destroys.Clear();
            drawn.Clear();
            Input.EndFrame();
            Input.axes.Clear();
            PlayerPrefs.prefs = null;
            Time.timeScale = 1f;
            bQuit = false;
            sQueuedScene = null;
            Load(sceneName);
        }

        static void Load(string sceneName)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.bKept)
                {
                    DestroyNow(go);
                }
            }
            sScene = sceneName;
            int first = objects.Count;
            bBuilding = true;
            scenes[sceneName]();
            bBuilding = false;
            foreach (GameObject go in objects.Skip(first).Where(o => o.activeSelf).ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    Awaken(c);
                }
            }
            RunDestroys();
        }

        internal static void Awaken(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.bAwoken && !b.bDestroyed)
            {
                b.bAwoken = true;
                Call(b, "Awake");
            }
        }

        static void DestroyNow(GameObject go)
        {
            go.bDestroyed = true;
            foreach (Component c in go.components)
            {
                c.bDestroyed = true;
            }
            objects.Remove(go);
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow((GameObject)d.Key);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                        BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            return m;
        }

        // An exception is printed and the frame goes on, as in Unity's console.
        static void Call(MonoBehaviour b, string name)
        {
            try
            {
                Method(b.GetType(), name)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        static MonoBehaviour[] Behaviours(IEnumerable<GameObject> gos)
        {
            return gos.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
        }

        static bool IsLive(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeSelf && !b.bDestroyed;
        }

        // Start goes first to a live behaviour that has had none; null sends Start alone.
        static void Send(string message, MonoBehaviour[] behaviours)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (IsLive(b) && !b.bStarted)
                {
                    b.bStarted = true;
                    Call(b, "Start");
                }
                if (message != null && IsLive(b))
                {
                    Call(b, message);
                }
            }
        }

        static void Send(string message)
        {
            Send(message, Behaviours(objects));
        }

        public static void Frame()
        {
            frame++;
            Time.realtimeSinceStartup += fStep;
            Time.unscaledDeltaTime = fStep;
            Time.deltaTime = fStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Send(null);
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame, or not at all when timeScale is zero.
                // Unity runs it zero or more times per frame to keep a fixed timestep.
                Send("FixedUpdate");
            }
            Send("Update");
            foreach (MonoBehaviour b in Behaviours(objects))
            {
                foreach (MonoBehaviour.Invocation i in b.invokes.ToArray())
                {
                    if (i.due <= Time.time && b.invokes.Contains(i) && !b.bDestroyed)
                    {
                        if (i.repeat < 0f)
                        {
                            b.invokes.Remove(i);
                        }
                        else
                        {
                            i.due += i.repeat;
                        }
                        Call(b, i.method);
                    }
                }
            }
            foreach (MonoBehaviour b in Behaviours(objects))
            {
                foreach (KeyValuePair<System.Collections.IEnumerator, int> c in b.coroutines.ToArray())
                {
                    if (c.Value < frame && !b.bDestroyed)
                    {
                        b.coroutines.Remove(c);
                        b.StartCoroutine(c.Key);
                    }
                }
            }
            drawn.Clear();
            bClickUsed = false;
            // OnGUI is sent once per frame, while Unity calls it several times per frame, once for
            // each GUI event.
            Send("OnGUI");
            foreach (UI.Text t in Object.FindObjectsOfType<UI.Text>().Where(t => t.enabled))
            {
                drawn.Add("Text \"" + t.text + "\"");
            }
            RunDestroys();
            if (sQueuedScene != null)
            {
                string s = sQueuedScene;
                sQueuedScene = null;
                Load(s);
            }
            Input.EndFrame();
        }

        internal static void Draw(string kind, string text, string source, Rect r)
        {
            drawn.Add(string.Format("{0} \"{1}\" [{2}] ({3:0}, {4:0}, {5:0}, {6:0})",
                kind, text.Replace("\n", "\\n"), source, r.x, r.y, r.width, r.height));
        }

        // This frame's click, in GUI points (top-left origin), inside r and not used by another button.
        internal static bool Clicked(Rect r)
        {
            Vector3 m = Input.mousePosition;
            // A button answers on the frame the mouse goes down, and only the first button under
            // the point answers. Unity's GUI.Button answers on release.
            if (bClickUsed || !Input.bDown || !r.Contains(m.x, Screen.height - m.y))
            {
                return false;
            }
            bClickUsed = true;
            return true;
        }

        public static void Key(KeyCode key)
        {
            Input.keys.Add(key);
            Frame();
        }

        public static void Button(string name)
        {
            Input.buttons.Add(name);
            Frame();
        }

        public static void Axis(string name, float value)
        {
            Input.axes[name] = value;
            Frame();
        }

        // Down this frame, up the next; x and y from the top-left corner.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
            Input.bDown = Input.bHeld = true;
            Frame();
            Input.bUp = true;
            Frame();
        }

        // From the screen's centre: down, moved while held, up.
        public static void Drag(float dx, float dy)
        {
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.bDown = Input.bHeld = true;
            Frame();
            Input.mousePosition += new Vector3(dx, -dy, 0f);
            Input.bHeld = true;
            Frame();
            Input.bUp = true;
            Frame();
        }

        // Stands in for the renderer's picking: the named active object gets OnMouseDown.
        public static bool Tap(string name)
        {
            GameObject go = objects.FirstOrDefault(o => o.activeSelf && o.name == name);
            if (go != null)
            {
                Send("OnMouseDown", Behaviours(new[] { go }));
            }
            Frame();
            return go != null;
        }
    }
}
