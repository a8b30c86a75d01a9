// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, plus the host's part in Engine (lifecycle, frames, input). Plain: no physics,
// no rendering, no sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, unlike Unity, which adds "(Clone)".
            GameObject copy = Clone(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Component
        {
            GameObject copy = Clone(original.gameObject, null);
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(false);
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                Component clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour m) { m.awake = m.started = false; }
                copy.Add(clone);
            }
            foreach (Transform child in original.transform.children) { Clone(child.gameObject, copy.transform); }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once and only for a GameObject. A component passed here is
            // ignored, unlike Unity, which removes it. Unity also delays even a GameObject's
            // destruction to the end of the frame.
            if (obj is GameObject go && !go.destroyed)
            {
                if (go.activeInHierarchy) { go.Notify(false); }
                go.transform.parent = null;
                go.Kill();
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Any tag string works here, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) { Notify(!was); }
        }

        // Awake (once) and OnEnable, or OnDisable, through this object and its active children.
        internal void Notify(bool enabled)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                if (enabled) { m.Enable(); } else { m.Call("OnDisable", null); }
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf) { child.gameObject.Notify(enabled); }
            }
        }

        internal void Kill()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components) { c.destroyed = true; }
            foreach (Transform child in transform.children) { child.gameObject.Kill(); }
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) { m.Enable(); }
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // How the host delivers OnCollisionEnter2D and OnTriggerEnter2D.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script takes is dropped silently, unlike Unity, which by default
            // logs an error.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) { m.Call(methodName, value); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) { return c; }
            }
            return null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, time, () => Call(methodName, null));

        public void StartCoroutine(IEnumerator routine)
        {
            // The routine runs on until its owner is destroyed, unlike Unity, which also stops it
            // when the object is deactivated.
            if (routine.MoveNext()) { Engine.Schedule(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine)); }
        }

        internal void Enable()
        {
            if (!awake) { awake = true; Call("Awake", null); }
            Call("OnEnable", null);
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position and scale are world values that ignore the parent: moving a parent leaves its
        /// children where they are, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
        /// <summary>
        /// Translate moves along the world axes, unlike Unity, whose default is the object's own
        /// rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => rotation.eulerAngles = rotation.eulerAngles + eulers;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return a * (1 - t) + b * t;
        }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Rotations here are about one axis at a time, so Euler angles are all it keeps.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { G, Escape, Mouse0 }

    public static class Input
    {
        internal static KeyCode[] keys = new KeyCode[0];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// True in every frame that lists the key, unlike Unity, where GetKeyDown is true only in
        /// the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 750;
        public static int height { get; internal set; } = 1334;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The resolution changes at once, unlike Unity, where the switch happens when the
            // current frame ends.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class ScreenCapture
    {
        // No renderer here: the file is a blank placeholder.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, new byte[0]);
            Debug.Log("ScreenCapture: " + filename + " written");
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        // Remembered, so a host loop can stop.
        public static bool quitRequested { get; internal set; }
        public static void Quit() => quitRequested = true;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        // Straight lines between keys, held past the ends.
        public float Evaluate(float time)
        {
            // Unity gives keys made from time and value alone flat tangents, so its curve between
            // them is smooth rather than straight as here.
            if (time <= keys[0].time) { return keys[0].value; }
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time <= b.time) { return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time); }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true here, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        // Mass 1, applied at once.
        public void AddForce(Vector2 force) => velocity = velocity + force;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    // The host's part, which Unity itself does and src/ never calls.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, float due, Action run)> timers = new List<(MonoBehaviour, float, Action)>();

        internal static void Schedule(MonoBehaviour owner, float delay, Action run) => timers.Add((owner, Time.time + delay, run));

        // One frame of dt seconds, with these keys down and held during it: due Invokes and coroutine
        // waits, then Start and Update on every active MonoBehaviour.
        public static void Frame(float dt, params KeyCode[] keys)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Input.keys = keys;
            foreach (var timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.destroyed) { timer.run(); }
            }
            foreach (MonoBehaviour m in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (m.destroyed || !m.gameObject.activeInHierarchy) { continue; }
                if (!m.started) { m.started = true; m.Call("Start", null); }
                m.Call("Update", null);
            }
        }

        // Puts the whole stand-in back to its first state, for tests.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) { Object.Destroy(o); }
            timers.Clear();
            Time.time = Time.deltaTime = 0;
            Input.keys = new KeyCode[0];
            PlayerPrefs.ints.Clear();
            Screen.SetResolution(750, 1334, false);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Application.quitRequested = false;
            SceneManagement.SceneManager.loaded.Clear();
            Advertisements.Advertisement.Reset();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // Scenes are not written: loading one records its index and says so; the host builds it.
    public static class SceneManager
    {
        public static readonly List<int> loaded = new List<int>();

        public static void LoadScene(int sceneBuildIndex)
        {
            // The current scene's objects stay, unlike Unity, which unloads them when the new
            // scene loads.
            loaded.Add(sceneBuildIndex);
            Debug.Log("SceneManager: scene " + sceneBuildIndex + " loaded");
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = loaded.LastOrDefault() };
    }
}
