// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and an empty
// UnityEngine.SocialPlatforms): only the members the scripts call, and a frame loop, Engine, that the host
// (the example, a test) drives. It draws nothing and simulates no physics: the host moves bodies and sends touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Unlike Unity, which destroys the object after the current Update loop together with its
        /// children, this stub marks only the given object destroyed and drops it from the list at
        /// once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject.all.Remove(obj as GameObject);
        }

        // As in Unity, a destroyed object counts as false.
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        // A parent passes on only whether it is active; positions stay in world space.
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A tag that no object carries gives null, as in Unity, but so does a tag that isn't
        /// defined, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, where AddComponent on an active object runs Awake and OnEnable at once,
        /// this stub calls neither; OnEnable comes only from SetActive or LoadScene.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // OnEnable runs where this makes an object active in the hierarchy; coroutines end where it goes inactive.
        public void SetActive(bool value)
        {
            var tree = all.Where(g => g.Within(this)).ToList();
            var was = tree.Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var g in tree.Where(g => g.activeInHierarchy != was.Contains(g)))
            {
                if (value)
                {
                    g.Enable();
                }
                else
                {
                    Engine.routines.RemoveAll(r => r.owner.gameObject == g);
                }
            }
        }

        /// <summary>
        /// Unlike Unity, which by default logs an error when no component has the method, this stub
        /// skips such behaviours silently.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in Behaviours())
            {
                behaviour.Call(methodName, value);
            }
        }

        internal List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

        internal void Enable()
        {
            foreach (var behaviour in Behaviours().Where(b => b.enabled))
            {
                behaviour.Call("OnEnable");
            }
        }

        bool Within(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.Within(root));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        // Adds to the Euler angles, held in 0 to 360: exact for turns about one axis, all that the scripts make.
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3(Angle(eulerAngles.x + eulers.x), Angle(eulerAngles.y + eulers.y), Angle(eulerAngles.z + eulers.z));
        }

        // Moves along the object's own axes; Unity turns about Z, then X, then Y, as yaw-pitch-roll does.
        public void Translate(Vector3 translation)
        {
            const float radians = MathF.PI / 180;
            var turn = System.Numerics.Quaternion.CreateFromYawPitchRoll(eulerAngles.y * radians, eulerAngles.x * radians, eulerAngles.z * radians);
            var move = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(translation.x, translation.y, translation.z), turn);
            position = new Vector3(position.x + move.X, position.y + move.Y, position.z + move.Z);
        }

        static float Angle(float degrees) => (degrees % 360 + 360) % 360;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        // Calls the named method, private or not, after time scaled seconds.
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));

        public void StartCoroutine(IEnumerator routine) => new Engine.Routine { owner = this, body = routine }.Resume();

        internal void Call(string method, object value = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
        internal static int frameCount;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
        public static int antiAliasing = 2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // In memory: it starts empty, and a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    // The host's side, not Unity's: it lays out each scene that loads, and runs the frames.
    public static class Engine
    {
        public static Action<string> layScene;
        public static string scene { get; internal set; }
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();

        // Start where due, Update, then the invokes and coroutines whose time has come.
        public static void Frame(float realSeconds)
        {
            Time.frameCount++;
            Time.deltaTime = realSeconds * Time.timeScale;
            Time.now += Time.deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.Behaviours()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(Runs))
            {
                behaviour.Call("Update");
            }
            foreach (var call in invokes.Where(i => i.due <= Time.now).ToList())
            {
                if (invokes.Remove(call) && !call.owner.gameObject.destroyed)
                {
                    call.owner.Call(call.method);
                }
            }
            foreach (var routine in routines.Where(r => r.frame < Time.frameCount && r.until <= Time.now).ToList())
            {
                if (routines.Remove(routine))
                {
                    routine.Resume();
                }
            }
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double until;
            internal int frame;

            // Runs to the next yield: WaitForSeconds waits scaled seconds, anything else one frame.
            internal void Resume()
            {
                if (body.MoveNext() && owner.gameObject.activeInHierarchy)
                {
                    until = Time.now + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
                    frame = Time.frameCount;
                    routines.Add(this);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The objects go, with their invokes and coroutines; the host lays out the scene, whose active objects are enabled.
        public static void LoadScene(string sceneName)
        {
            // Unlike Unity, where LoadScene takes effect on the next frame, this stub swaps the
            // objects and lays the new scene inside the call, so the caller sees the new scene as
            // soon as it returns.
            GameObject.all.ForEach(g => g.destroyed = true);
            GameObject.all.Clear();
            Engine.invokes.Clear();
            Engine.routines.Clear();
            Engine.scene = sceneName;
            Engine.layScene(sceneName);
            GameObject.all.Where(g => g.activeInHierarchy).ToList().ForEach(g => g.Enable());
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
}
