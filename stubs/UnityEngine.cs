// Stands in for the Unity engine: the types and members that the game's scripts call, in the
// namespaces they name. It is not the engine; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original) => Engine.Instantiate(original);

        public static void Destroy(Object obj) => Engine.destroys.Add(obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        // Made while no scene is loading: a prefab, never updated or found.
        internal bool asset = !Engine.building;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }

        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray()) Engine.Send(component, methodName, value);
        }

        public static GameObject Find(string name) => Engine.Active.Find(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public Vector2 normalized
        {
            get
            {
                var length = (float)Math.Sqrt(x * x + y * y);
                return length == 0 ? zero : new Vector2(x / length, y / length);
            }
        }

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Random
    {
        public static float value => (float)System.Random.Shared.NextDouble();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // The colliders that the body's box overlapped on the last physics step.
        internal List<BoxCollider2D> contacts = new List<BoxCollider2D>();
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single, Additive
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.loads.Enqueue((sceneName, mode));

        internal static void Loaded(Scene scene, LoadSceneMode mode)
        {
            foreach (var handler in sceneLoaded?.GetInvocationList() ?? Array.Empty<Delegate>())
                Engine.Logged(() => ((Action<Scene, LoadSceneMode>)handler)(scene, mode));
        }

        internal static void Reset() => sceneLoaded = null;
    }
}

namespace UnityEngine.InputSystem
{
    public class InputValue
    {
        readonly object value;

        public InputValue(object value) => this.value = value;

        public TValue Get<TValue>() where TValue : struct => (TValue)value;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue, maxValue, value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
