// Stand-in for the Unity 4 engine, which does not run here: only the members the scripts call,
// plus Host, the host side that lays out objects and runs frames. Not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        // A null engine object tests false.
        public static implicit operator bool(Object o) { return o != null; }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Skips inactive objects.
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return gameObject.animation; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();
        Transform p;
        public Transform parent
        {
            get { return p; }
            set { p = value; value.children.Add(this); }
        }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, null);
        }
    }

    public class AnimationState
    {
        public string name;
    }

    public class Animation : Component, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        // Host side: the clip playing now, null when none. The first clip added is the default.
        public string playing;

        public void AddClip(string name) { states.Add(new AnimationState { name = name }); }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
        public void Play(string name) { playing = name; }
        public void Play() { playing = states[0].name; }
        public bool isPlaying { get { return playing != null; } }
        public void Stop() { playing = null; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        // Host side: the clip playing now, null after Stop.
        public AudioClip playing;
        public void PlayOneShot(AudioClip clip) { playing = clip; }
        public void Stop() { playing = null; }
    }

    public static class Input
    {
        internal static bool down, up;
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        // Excludes max.
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    // Host side: the scene's objects and the frame step.
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();

        // One frame: Start once, then Update, on behaviours of active objects; a press or release of
        // mouse button 0 holds for this frame only.
        public static void Frame(bool press, bool release)
        {
            Input.down = press;
            Input.up = release;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in live) b.Call("Update");
            Input.down = Input.up = false;
        }
    }
}
