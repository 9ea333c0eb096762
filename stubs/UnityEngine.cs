// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts in src/ and the host's part (example/, tests/) call. No physics, rendering or scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Diagnostics { }

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Scenes are the engine's: the stand-in records the name of the one asked for.
        public static string loadedScene;
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject() { transform = AddComponent<Transform>(); }

        // Unlike the engine's, it sends no Awake: the host sets the fields a scene would set first.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnDisable or OnEnable to the object's
        /// scripts and hides its children.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // Calls the named method, private ones too, on each component that declares it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // When no component has the method, nothing happens, unlike Unity, whose default
                // RequireReceiver option logs an error.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x}, {y})";
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity.x += force.x / mass;
            velocity.y += force.y / mass;
        }
    }

    public class Collider2D : Component { }
    public class Collision2D { }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);

        public void Play() => isPlaying = true;
    }

    public static class Input
    {
        // Set by the host for one frame.
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>
        /// An unknown name gives false here, and 0 from GetAxis, unlike Unity, which throws an
        /// ArgumentException for an axis or button that is not set up. GetAxis also returns the raw
        /// value, with none of the Input Manager's smoothing.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
