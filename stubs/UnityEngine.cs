// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the
// host call, each doing its plain work. No rendering, audio output or physics solver; the game
// service (Social) is a stand-in whose player is signed out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        /// <summary>
        /// This is the same as activeSelf because the stub has no parents; in Unity it is also
        /// false when a parent is inactive.
        /// </summary>
        public bool activeInHierarchy => active;
        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            // Unlike in Unity, adding a component to an active object does not run its Awake here;
            // Engine.Frame runs it on the next frame.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private too, on each of its MonoBehaviours.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var b in components.OfType<MonoBehaviour>())
            {
                // This takes the first method with that name whatever its parameters, and does
                // nothing when none is found, whereas Unity by default logs a missing-receiver
                // error.
                var method = b.GetType().GetMethods(flags).FirstOrDefault(m => m.Name == methodName);
                method?.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Engine.Frame ignores this flag, so a disabled script keeps getting Update, unlike in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null)?.Invoke(this, null);

        /// <summary>Runs the routine to its first yield; it resumes when its wait has passed in game time.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion { w = 1 };

        /// <summary>Turns it so that its forward axis (z) points at the target, with y up.</summary>
        public void LookAt(Transform target)
        {
            float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
            if (dx == 0 && dy == 0 && dz == 0) return;
            float yaw = MathF.Atan2(dx, dz) / 2, pitch = -MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz)) / 2;
            float sy = MathF.Sin(yaw), cy = MathF.Cos(yaw), sp = MathF.Sin(pitch), cp = MathF.Cos(pitch);
            rotation = new Quaternion { x = cy * sp, y = sy * cp, z = -sy * sp, w = cy * cp };
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>One frame of 1/60 s, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("audio: " + gameObject.name + " plays");
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key) => Engine.Prefs.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
        public static void DeleteAll() => Engine.Prefs.Clear();
    }

    public static class Application
    {
        public static int loadedLevel => Engine.Scene;
        public static void LoadLevel(int index) => Engine.Pending = index;
        public static void LoadLevel(string name) => Engine.Pending = Array.IndexOf(Engine.Scenes, name);
        public static void OpenURL(string url) => Engine.Print("open: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
    }

    public class Texture
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    /// <summary>The game service's stand-in: the player is signed out and every report fails.</summary>
    public static class Social
    {
        public class LocalUser
        {
            public bool authenticated => false;
        }

        public static LocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);
    }
}
