// Stand-in for the Unity engine, not an engine: only the types and members that the scripts in src/
// call, plus the few that a host (example/, tests/) needs to build a scene, feed input and run frames
// through Engine.Frame. Written from the scripts' calls; no rendering, physics solver or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Ended }
    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum ScreenOrientation { Landscape }

    public struct Touch
    {
        public Vector3 position;
        public TouchPhase phase;
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, an object tests false once it is destroyed.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public static void Destroy(Object o)
        {
            o.destroyed = true;
            GameObject go = o as GameObject;
            if (go != null) Engine.scene.Remove(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf; } }
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        // The old form that names the type: AddComponent("AudioSource").
        public Component AddComponent(string type)
        {
            return Add((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetType("UnityEngine." + type)));
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(go => go.activeSelf && go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.scene.Find(go => go.activeSelf && go.tag == tag);
        }

        // Calls the named method on each script of this object, as the engine's messages do.
        public void SendMessage(string method, object value)
        {
            if (destroyed) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // No parenting here, so local and world position are the same.
        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnableSent, started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }

    public class Collider : Component
    {
        // Box size before localScale; x and y are used by Physics.Raycast.
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    // A blank placeholder: a name and a size, no image.
    public class Sprite : Object
    {
        public Rect rect;
        public Rect textureRect { get { return rect; } }
    }

    // A blank placeholder: a name, no sound data.
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake, isPlaying;
        public float volume = 1;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Play: " + (clip ? clip.name : "no clip"));
        }

        public void Stop() { isPlaying = false; }
    }

    // One screen pixel is one world unit.
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }

    public static class Physics
    {
        // Hits the first collider of an active object whose box holds the ray's point on x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject go in Engine.scene)
            {
                Collider c = go.GetComponent<Collider>();
                if (!go.activeSelf || c == null) continue;
                Transform t = go.transform;
                if (Math.Abs(ray.origin.x - t.position.x) <= c.size.x * t.localScale.x / 2
                    && Math.Abs(ray.origin.y - t.position.y) <= c.size.y * t.localScale.y / 2)
                {
                    hitInfo.collider = c;
                    return true;
                }
            }
            return false;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time, deltaTime;
    }

    public static class Screen
    {
        public static int width = 960, height = 640;
        public static ScreenOrientation orientation;
    }

    // The host sets mousePosition, mouseButton, touches and keysUp for the next frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButton;
        public static List<Touch> touches = new List<Touch>();
        public static List<KeyCode> keysUp = new List<KeyCode>();
        internal static bool wasHeld, down, up;

        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetMouseButton(int button) { return mouseButton; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    // No scene files exist: LoadLevel prints and records the level asked for in requestedLevel.
    public static class Application
    {
        public static RuntimePlatform platform;
        public static int loadedLevel;
        public static string requestedLevel;

        public static void LoadLevel(string name)
        {
            requestedLevel = name;
            Debug.Log("LoadLevel: " + name);
        }

        public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // The host's side of the stand-in: the scene's objects and the frame loop.
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            PlayerPrefs.ints.Clear();
            Input.touches.Clear();
            Input.keysUp.Clear();
            Input.mouseButton = Input.wasHeld = false;
            Time.timeScale = 1;
            Time.time = 0;
            Screen.width = 960;
            Screen.height = 640;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevel = 0;
            Application.requestedLevel = null;
        }

        // Runs one frame of the given seconds: Awake and OnEnable, then Start, then Update, then the
        // coroutines whose wait is over.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = Input.mouseButton && !Input.wasHeld;
            Input.up = !Input.mouseButton && Input.wasHeld;
            Input.wasHeld = Input.mouseButton;

            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour s = c as MonoBehaviour;
                    if (s == null) continue;
                    if (!go.activeSelf || !s.enabled) { s.onEnableSent = false; continue; }
                    live.Add(s);
                }
            foreach (MonoBehaviour s in live)
                if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
            foreach (MonoBehaviour s in live)
                if (!s.onEnableSent) { s.onEnableSent = true; Call(s, "OnEnable"); }
            foreach (MonoBehaviour s in live)
                if (!s.started) { s.started = true; Call(s, "Start"); }
            foreach (MonoBehaviour s in live)
                if (!s.gameObject.destroyed && s.gameObject.activeSelf && s.enabled) Call(s, "Update");

            // A routine ends with its object, as when the object is deactivated or destroyed.
            foreach (Routine r in routines.ToArray())
            {
                GameObject go = r.owner.gameObject;
                if (go.destroyed || !go.activeSelf) routines.Remove(r);
                else if (Time.time >= r.resumeAt)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.body);
                }
            }
            Input.touches.Clear();
            Input.keysUp.Clear();
        }

        // Runs the routine to its next yield and keeps it until its WaitForSeconds is over.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            routines.Add(new Routine { owner = owner, body = routine, resumeAt = Time.time + (wait != null ? wait.seconds : 0) });
        }

        internal static void Call(MonoBehaviour s, string method, params object[] args)
        {
            MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length) m.Invoke(s, args);
        }
    }
}
