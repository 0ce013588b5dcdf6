// A plain stand-in for the Unity engine: only the members that the game's scripts call, and a few
// for the host that plays the engine's part. No physics simulation, no rendering, no audio output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>
        /// Every object made, for the host's frame loop and for Find.
        /// </summary>
        public static readonly List<GameObject> all = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public int layer;

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub, so no OnEnable or OnDisable runs, unlike Unity,
            // which calls them on the object's behaviours when it is activated or deactivated.
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, private ones too, on every MonoBehaviour of this object, as the
        /// engine calls Start, Update and the collision messages.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // An object with no matching method is skipped silently here, unlike Unity, whose
                // default SendMessage logs an error when nothing receives the message.
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        private static string[] held = new string[0];
        private static string[] heldBefore = new string[0];

        /// <summary>
        /// Each line of InputAxes.txt: an axis name, its negative key and its positive key.
        /// </summary>
        private static readonly Dictionary<string, string[]> axes = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "InputAxes.txt"))
            .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            .Where(words => words.Length == 3)
            .ToDictionary(words => words[0], words => words);

        /// <summary>
        /// For the host: the keys held down from this frame on.
        /// </summary>
        public static void Hold(params string[] keys)
        {
            heldBefore = held;
            held = keys;
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            string name = key.ToString().ToLowerInvariant();
            return held.Contains(name) && !heldBefore.Contains(name);
        }

        public static float GetAxisRaw(string axisName)
        {
            string[] axis = axes[axisName];
            return (GetKey(axis[2]) ? 1 : 0) - (GetKey(axis[1]) ? 1 : 0);
        }

        public static float GetAxis(string axisName)
        {
            // Returns the raw -1, 0 or 1 at once, unlike Unity, which smooths keyboard axes toward
            // the target value over several frames.
            return GetAxisRaw(axisName);
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// For the host: whether Quit was called.
        /// </summary>
        public static bool hasQuit;

        public static void Quit()
        {
            // Only sets the flag and the program goes on running, unlike a Unity player, which
            // shuts down.
            hasQuit = true;
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Sprite
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animation : Component
    {
        /// <summary>
        /// For the host: the clip last played.
        /// </summary>
        public string playing { get; private set; }

        public void Play(string animation)
        {
            playing = animation;
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// For the host: the state last played.
        /// </summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Once true, it stays true in this stub, unlike Unity, where a clip that does not loop
            // stops playing when it ends.
            isPlaying = clip != null;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// For the host: the scene last loaded.
        /// </summary>
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            // Only records the name, unlike Unity, which replaces the current scene's objects with
            // those of the loaded scene.
            loadedScene = sceneName;
        }
    }
}
