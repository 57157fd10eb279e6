// Stand-in for the Unity engine (UnityEngine, .UI, .SceneManagement, .EventSystems, .Events): not the
// engine, only the members the game's scripts call, so that they run as they do in Unity. Nothing is
// drawn, no sound is played and no physics is simulated. UnityHost holds the host's own part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Only GameObjects are destroyed here. A component or any other Object passed in is left
        /// as it is, unlike Unity, which removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) UnityHost.dying.Add(g);
        }

        public static T[] FindObjectsOfType<T>() =>
            UnityHost.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject g = Clone(original);
            g.transform.position = position;
            g.transform.rotation = rotation;
            return UnityHost.Wake(g);
        }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject g = Clone(original);
            g.transform.SetParent(parent, worldPositionStays);
            return UnityHost.Wake(g);
        }

        /// <summary>A deep copy whose references into the copied hierarchy point at the copies.</summary>
        static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = Copy(original, map);
            root.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                        else if (v is Object[] a)
                        {
                            var b = (Object[])a.Clone();
                            for (int i = 0; i < b.Length; i++)
                                if (b[i] is not null && map.TryGetValue(b[i], out copy)) b[i] = copy;
                            f.SetValue(c, b);
                        }
                    }
            return root;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { activeSelf = original.activeSelf };
            map[original] = g;
            g.components.Clear();
            foreach (Component c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                k.awoken = k.started = false;
                if (k is Transform t) (g.transform = t).Reset();
                // Each clone gets its own copies of the materials. In Unity, clones share the same
                // materials until a script reads materials.
                if (k is MeshRenderer r) r.materials = r.materials.Select(m => new Material(m)).ToArray();
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab;
        public Transform transform { get; internal set; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            // Only RectTransform among the given types takes effect, and the other types are
            // ignored. Unity adds a component for every type in the list.
            transform = Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            UnityHost.all.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !prefab);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) UnityHost.Send(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            if (activeInHierarchy) UnityHost.Send(c, true);
            return c;
        }

        T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The whole name is compared as one string. Unity also accepts a path such as
        /// "Parent/Child".
        /// </summary>
        public static GameObject Find(string name) => UnityHost.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour implements is silently dropped. Unity by default logs an
            // error when a SendMessage has no receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void StartCoroutine(IEnumerator routine) => UnityHost.Resume(new UnityHost.Routine { owner = this, steps = routine });
        public void Invoke(string methodName, float time) => StartCoroutine(Invoking(methodName, time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Invoking(methodName, time, repeatRate));
        public static void print(object message) => Debug.Log(message);

        IEnumerator Invoking(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                if (repeatRate < 0) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }

        /// <summary>Calls a message by name, as Unity does, private ones included.</summary>
        internal object Call(string methodName, object value = null)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo m))
                methods[(GetType(), methodName)] = m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void Reset()
        {
            children = new List<Transform>();
            _parent = null;
        }

        public Transform parent { get => _parent; set => SetParent(value); }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
            if (!worldPositionStays) return;
            position = p;
            rotation = r;
        }

        public Vector3 position
        {
            // Parent scale is left out of both position and rotation. In Unity a parent's scale
            // also scales its children's world positions.
            get => _parent ? _parent.rotation * localPosition + _parent.position : localPosition;
            set => localPosition = _parent ? Quaternion.Inverse(_parent.rotation) * (value - _parent.position) : value;
        }

        public Quaternion rotation
        {
            get => _parent ? _parent.rotation * localRotation : localRotation;
            set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float h = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
            axis = axis.normalized;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        /// <summary>Unity's order: z first, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles => new Vector3(
            Angle(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Angle(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Angle(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
        static float Angle(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

        /// <summary>Without an up vector: no roll.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return Euler((float)-Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }

        /// <summary>A normalized blend along the shorter way.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
            var q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(.5f, .5f, .5f);
        public static Color red => new Color(1, 0, 0);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        /// <summary>
        /// NextSingle stays below 1, so max is never returned. Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { G, P }

    public static class Input
    {
        public static bool GetMouseButton(int button) => UnityHost.mouse[button];
        /// <summary>"Fire1" follows the left mouse button, as Unity's default input settings map it.</summary>
        public static bool GetButton(string buttonName) => buttonName == "Fire1" && UnityHost.mouse[0];
        public static bool GetKeyDown(KeyCode key) => UnityHost.keys.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at a 1080 by 1920 portrait size, whereas Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class ScreenCapture
    {
        /// <summary>No renderer: writes a blank placeholder file under the name.</summary>
        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, new byte[0]);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints, held in memory for the life of the process. Unity writes PlayerPrefs to disk,
        /// so they outlast a restart there.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => UnityHost.assets.TryGetValue(path, out Object o) ? o as T : null;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Records the URL and logs it instead of opening it.
            UnityHost.openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class Collider : Behaviour { }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Every call returns a new Shader and never null. Unity returns null for an unknown name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { name = source.name; color = source.color; shader = source.shader; }
    }

    public class MeshRenderer : Component
    {
        public Material[] materials;
        /// <summary>
        /// Returns the first material itself. Unity's material getter makes an instance copy on
        /// first access.
        /// </summary>
        public Material material => materials[0];
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, isPlaying;
        /// <summary>
        /// Only raises the flag, and nothing clears it again. In Unity, isPlaying turns false once
        /// a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>No Java side: Call records the method's name and arguments.</summary>
    public class AndroidJavaObject
    {
        public readonly List<(string methodName, object[] args)> calls = new List<(string, object[])>();
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));
    }

    /// <summary>
    /// The stand-in's own: the part of Unity's player that runs outside the scripts. It steps frames,
    /// loads registered scenes, holds assets for Resources.Load and the state of mouse and keys.
    /// </summary>
    public static class UnityHost
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static Scene active;
        internal static string next;
        static bool loading;

        public static readonly bool[] mouse = new bool[3];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static string openedURL;

        public static void AddScene(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);
        public static void AddAsset(string path, Object asset) => assets[path] = asset;

        /// <summary>A prefab object: out of the scene, with no messages, until instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Selects the button and invokes its listeners, as a click on it does.</summary>
        public static void Click(UI.Button button)
        {
            if (!button.interactable || !button.enabled || !button.gameObject.activeInHierarchy) return;
            EventSystems.EventSystem.current.currentSelectedGameObject = button.gameObject;
            button.onClick.Invoke();
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            if (next != null) Load();
            Time.frameCount++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.timeSinceLevelLoad += seconds;
            MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            // Velocity is applied once per frame using the frame's length. Unity integrates bodies
            // in its physics step at a fixed timestep, with collisions.
            foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) r.transform.position += r.velocity * seconds;
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) b.Call("Update");
            DG.Tweening.Tween.UpdateAll(seconds);
            foreach (Routine r in routines.Where(r => r.frame < Time.frameCount && Time.time >= r.until - 1e-4f).ToArray()) Resume(r);
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) b.Call("LateUpdate");
            foreach (GameObject g in dying.ToArray()) Kill(g);
            dying.Clear();
            keys.Clear();
        }

        static void Load()
        {
            foreach (GameObject g in all.Where(g => !g.transform.parent && !g.prefab).ToArray()) Kill(g);
            DG.Tweening.Tween.all.Clear();
            routines.Clear();
            (int index, Action build) = scenes[next];
            active = new Scene { name = next, buildIndex = index };
            next = null;
            Time.timeSinceLevelLoad = 0;
            loading = true;
            build();
            loading = false;
            foreach (GameObject g in all.Where(g => !g.transform.parent && g.activeInHierarchy).ToArray()) Send(g, true);
        }

        static void Kill(GameObject g)
        {
            foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            all.Remove(g);
        }

        internal static GameObject Wake(GameObject g)
        {
            if (g.activeInHierarchy) Send(g, true);
            return g;
        }

        /// <summary>Awake (once) and OnEnable, or OnDisable, down the active hierarchy.</summary>
        internal static void Send(GameObject g, bool enable)
        {
            foreach (Component c in g.components.ToArray()) Send(c, enable);
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Send(t.gameObject, enable);
        }

        internal static void Send(Component c, bool enable)
        {
            if (loading || c is not MonoBehaviour b) return;
            if (enable && !b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
            b.Call(enable ? "OnEnable" : "OnDisable");
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal float until;
            internal int frame;
        }

        /// <summary>Runs a coroutine to its next yield, while its object lives and is active.</summary>
        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext()) return;
            r.until = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = Time.frameCount;
            routines.Add(r);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene loads at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => UnityHost.next = sceneName;
        public static Scene GetActiveScene() => UnityHost.active;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
