// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// cannot be had here: only the members the game's scripts call, plus Engine, the frame loop that the
// host and the tests drive. Nothing is drawn; objects, components and triggers are real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies the object's whole GameObject, children and components included; fields that
        /// point into the original's hierarchy point at the copy's own parts.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            Clone(source, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform))) {
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
                    // Every instance field is copied, private ones included, whereas Unity's
                    // Instantiate copies only serialized fields and leaves the others at their
                    // defaults.
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object value = field.GetValue(pair.Key);
                        Object own;
                        if (value is Object && copies.TryGetValue((Object)value, out own)) {
                            value = own;
                        }
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            return (T)copies[original];
        }

        private static void Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies) {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform))) {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in source.transform.children) {
                Clone(child.gameObject, copy.transform, copies);
            }
        }

        /// <summary>
        /// Destroys a GameObject, with its children, at the end of the frame that is due.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) {
            // Here obj must be a GameObject: the cast throws InvalidCastException for a component,
            // which Unity's Destroy would remove from its object.
            Engine.destroys.Add(new KeyValuePair<float, GameObject>(Time.time + t, (GameObject)obj));
        }

        public static T FindObjectOfType<T>() where T : Object {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            // Only the flag changes; Unity would also send OnEnable or OnDisable.
            active = value;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour) {
                Engine.behaviours.Add((MonoBehaviour)component);
            }
            return component;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        public static void print(object message) {
            Debug.Log(message);
        }
    }

    public class Transform : Component {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position {
            // Parents add only their position here, while Unity's world position also applies the
            // parents' rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }
                position = world;
            }
        }
    }

    public class Sprite : Object {
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Component {
        public Matrix4x4 projectionMatrix;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
        }
    }

    public class Collider2D : Component {
    }

    /// <summary>
    /// A box of the given size centred on its transform.
    /// </summary>
    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other) {
            Vector3 d = transform.position - other.transform.position;
            // The box ignores the transform's scale, unlike Unity, where a BoxCollider2D's box
            // scales with its transform.
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D {
        public GameObject gameObject;
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static float Distance(Vector3 a, Vector3 b) {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        // As in Unity, vectors closer than 1e-5 are equal.
        public static bool operator ==(Vector3 a, Vector3 b) {
            return Distance(a, b) < 1e-5f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Vector3 && this == (Vector3)other;
        }

        public override int GetHashCode() {
            return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }

        public override string ToString() {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white {
            get { return new Color(1, 1, 1); }
        }

        public static Color red {
            get { return new Color(1, 0, 0); }
        }

        public static Color green {
            get { return new Color(0, 1, 0); }
        }
    }

    /// <summary>
    /// Only the entries an orthographic projection sets; the others are zero.
    /// </summary>
    public struct Matrix4x4 {
        public float m00, m03, m11, m13, m22, m23, m33;

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar) {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = 2 / (right - left);
            m.m03 = -(right + left) / (right - left);
            m.m11 = 2 / (top - bottom);
            m.m13 = -(top + bottom) / (top - bottom);
            m.m22 = -2 / (zFar - zNear);
            m.m23 = -(zFar + zNear) / (zFar - zNear);
            m.m33 = 1;
            return m;
        }
    }

    public static class Time {
        /// <summary>
        /// Each frame lasts 1/60 s.
        /// </summary>
        public static float time {
            // Time moves a fixed 1/60 s per frame however long a frame really takes, unlike
            // Unity's time; 90 frames give 1.5 s.
            get { return Engine.frameCount / 60f; }
        }
    }

    public enum KeyCode {
        A = 97,
        D = 100
    }

    public static class Input {
        public static Vector3 mousePosition;
        internal static KeyCode? keyDown;
        internal static bool mouseDown;

        public static bool GetKeyDown(KeyCode key) {
            return keyDown == key;
        }

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && mouseDown;
        }
    }

    public static class Screen {
        public static int width = 800;
        public static int height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen) {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Ints kept in PlayerPrefs.txt beside the running program, one "key=value" a line.
    /// </summary>
    public static class PlayerPrefs {
        private static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values {
            get {
                if (values == null) {
                    values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key) {
            int value;
            Values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value) {
            // SetInt only changes memory and the file is written by Save alone, while Unity also
            // saves PlayerPrefs when the application quits.
            Values[key] = value;
        }

        public static void Save() {
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() {
            Values.Clear();
        }
    }

    public static class Random {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// The max is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    /// <summary>
    /// The frame loop: what Unity's player does between the scripts' messages.
    /// </summary>
    public static class Engine {
        /// <summary>
        /// Builds each scene by name; the host fills it.
        /// </summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        internal static string pendingScene;
        internal static int frameCount;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>>();
        private static HashSet<Tuple<BoxCollider2D, BoxCollider2D>> touching = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();

        /// <summary>
        /// One frame: the pending scene loads, new behaviours start, all update, then trigger
        /// enters are sent and due Destroys are carried out.
        /// </summary>
        public static void Frame() {
            frameCount++;
            if (pendingScene != null) {
                objects.Where(go => go.transform.parent == null).ToList().ForEach(Destroyed);
                behaviours.Clear();
                destroys.Clear();
                sceneName = pendingScene;
                pendingScene = null;
                scenes[sceneName]();
            }
            for (int i = 0; i < behaviours.Count; i++) {
                if (!behaviours[i].started && behaviours[i].gameObject.activeInHierarchy) {
                    behaviours[i].started = true;
                    // Start is the only first-frame message; the frame loop sends no Awake or
                    // OnEnable as Unity does.
                    Send(behaviours[i], "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
                    Send(behaviour, "Update");
                }
            }
            SendTriggers();
            foreach (KeyValuePair<float, GameObject> due in destroys.Where(d => d.Key <= Time.time).ToList()) {
                destroys.Remove(due);
                Destroyed(due.Value);
            }
            behaviours.RemoveAll(b => b.destroyed);
            Input.keyDown = null;
            Input.mouseDown = false;
        }

        /// <summary>
        /// Lets the frames of the given seconds pass, calling afterFrame after each.
        /// </summary>
        public static void Run(float seconds, Action afterFrame = null) {
            for (int i = 0; i < Math.Round(seconds * 60); i++) {
                Frame();
                if (afterFrame != null) {
                    afterFrame();
                }
            }
        }

        public static void Press(KeyCode key) {
            Input.keyDown = key;
            Frame();
        }

        public static void Tap(float x) {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(x, Screen.height / 2, 0);
            Frame();
        }

        /// <summary>
        /// A UI button click: the public handler is called on every active behaviour that has it.
        /// </summary>
        public static void Click(string handler) {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
                if (behaviour.GetType().GetMethod(handler, Type.EmptyTypes) != null) {
                    Send(behaviour, handler);
                }
            }
            Frame();
        }

        public static void Pause() {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
                Send(behaviour, "OnApplicationPause", true);
            }
        }

        /// <summary>
        /// Calls a message by name, private or public; as in Unity, an exception is logged and the
        /// frame goes on.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] args) {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                if (method != null) {
                    method.Invoke(behaviour, args);
                }
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException);
            }
        }

        private static void SendTriggers() {
            BoxCollider2D[] colliders = Object.FindObjectsOfType<BoxCollider2D>();
            HashSet<Tuple<BoxCollider2D, BoxCollider2D>> now = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();
            for (int i = 0; i < colliders.Length; i++) {
                for (int j = i + 1; j < colliders.Length; j++) {
                    // Any two active overlapping BoxCollider2Ds count here, with no isTrigger flag
                    // or Rigidbody2D needed as in Unity, the messages come after Update rather
                    // than in the physics step, and only entering is reported, never stay or exit.
                    if (colliders[i].Overlaps(colliders[j])) {
                        now.Add(Tuple.Create(colliders[i], colliders[j]));
                    }
                }
            }
            foreach (Tuple<BoxCollider2D, BoxCollider2D> pair in now.Except(touching).ToList()) {
                SendTrigger(pair.Item1, pair.Item2);
                SendTrigger(pair.Item2, pair.Item1);
            }
            touching = now;
        }

        private static void SendTrigger(BoxCollider2D to, BoxCollider2D other) {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList()) {
                Send(behaviour, "OnTriggerEnter2D", other);
            }
        }

        private static void Destroyed(GameObject go) {
            go.components.OfType<MonoBehaviour>().Where(b => b.started && !b.destroyed).ToList().ForEach(b => Send(b, "OnDestroy"));
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.children.ForEach(child => Destroyed(child.gameObject));
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text = "";

        public Transform rectTransform {
            get { return transform; }
        }
    }

    public class Button : Component {
    }
}

namespace UnityEngine.SceneManagement {

    public enum LoadSceneMode {
        Single
    }

    public static class SceneManager {
        /// <summary>
        /// Takes effect at the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) {
            Engine.pendingScene = sceneName;
        }
    }
}
