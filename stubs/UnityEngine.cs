// A plain stand-in for the Unity engine, not Unity: only the members that the scripts, Main, iTween
// and the host call, and one frame step for the host (Awake on creation, Start before the first
// Update, Update, then the coroutines whose wait is over) on a clock that the host advances.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Clones the object with its components and their field values, places it, then wakes it.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Component part = original as Component;
            GameObject source = part != null ? part.gameObject : (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.transform.position = position;
            foreach (Component c in source.comps)
            {
                if (!(c is Transform)) { clone.Add(c.Clone()); }
            }
            foreach (MonoBehaviour m in clone.comps.OfType<MonoBehaviour>().ToArray()) { m.Call("Awake"); }
            return part == null ? clone : clone.comps[source.comps.IndexOf(part)];
        }

        // Takes an object off the scene, so its behaviours and coroutines run no more.
        public static void Destroy(Object target)
        {
            // The removal is immediate here. Unity destroys at the end of the frame, so there the
            // object is still present for the rest of that frame.
            if (target is GameObject g) { GameObject.scene.Remove(g); }
            else { Component c = (Component)target; c.gameObject.comps.Remove(c); }
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> comps = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public static GameObject Find(string name) { return scene.Find(g => g.name == name); }

        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Add((Component)Activator.CreateInstance(type));
            if (scene.Contains(this)) { c.Call("Awake"); }
            return c;
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        // Calls the method of that name, private ones too, on every component, with one argument.
        public void SendMessage(string method, object value = null)
        {
            // A method that no component has is passed over silently here. Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component c in comps.ToArray()) { c.Call(method, value); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }

        internal void Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        bool started;
        List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) { routines.Add(routine); }
        }

        internal override Component Clone()
        {
            MonoBehaviour m = (MonoBehaviour)base.Clone();
            m.started = false;
            m.routines = new List<IEnumerator>();
            return m;
        }

        // The host's frame step: advances the clock by dt and runs every behaviour on the scene once.
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (GameObject g in GameObject.scene.ToArray())
            {
                foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray())
                {
                    if (GameObject.scene.Contains(g) && g.comps.Contains(m)) { m.Tick(); }
                }
            }
            Input.inputString = string.Empty;
            Input.keys.Clear();
        }

        void Tick()
        {
            IEnumerator[] waiting = routines.ToArray();
            if (!started) { started = true; Call("Start"); }
            Call("Update");
            foreach (IEnumerator r in waiting)
            {
                // A WWW is done once made, so only WaitForSeconds holds a coroutine past this frame.
                if ((!(r.Current is WaitForSeconds w) || Time.time >= w.end) && !r.MoveNext()) { routines.Remove(r); }
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// The four values are dropped here, unlike Unity's Quaternion, which keeps them.
        /// Instantiate here also ignores its rotation argument.
        /// </summary>
        public Quaternion(float x, float y, float z, float w) { }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class GUIText : Component
    {
        public string text = string.Empty;
        public int fontSize;
        public Color color = new Color(1, 1, 1, 1);
    }

    public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public int fontSize;
        public TextAnchor anchor;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// This prints a line naming the object instead of playing a clip, as Unity's AudioSource
        /// would.
        /// </summary>
        public void Play() { Console.WriteLine("hang: " + name); }
    }

    public class WaitForSeconds
    {
        internal float end;
        public WaitForSeconds(float seconds) { end = Time.time + seconds; }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    // Real HTTP, done at once: a GET, or a POST of the form's fields, through the http_proxy setting.
    public class WWW
    {
        static HttpClient client = new HttpClient();
        public string text = string.Empty;
        public string error;

        public WWW(string url, WWWForm form = null)
        {
            try
            {
                // The call blocks until the reply is read. Unity's WWW constructor returns at once
                // and downloads in the background until a yield on it finishes.
                HttpResponseMessage reply = (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))).Result;
                text = reply.Content.ReadAsStringAsync().Result;
                if (!reply.IsSuccessStatusCode) { error = (int)reply.StatusCode + " " + reply.ReasonPhrase; }
            }
            catch (Exception e) { error = e.GetBaseException().Message; Debug.Log(url + ": " + error); }
        }
    }

    public class WWWForm
    {
        internal Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) { fields[fieldName] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static bool isQuit;
        public static void Quit() { isQuit = true; }
    }

    public enum KeyCode { Return }

    public static class Input
    {
        public static string inputString = string.Empty;
        public static List<KeyCode> keys = new List<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public enum TouchScreenKeyboardType { ASCIICapable }

    // This host has no touch keyboard: one opened is never active or visible.
    public class TouchScreenKeyboard
    {
        public static bool visible;
        public bool active;
        public string text;
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) { return new TouchScreenKeyboard { text = text }; }
    }
}
