// Plain stand-in for the Unity engine: the small components, input, physics contacts, resources
// and the application, with only what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        /// <summary>A force acts for one fixed step: it adds force x step / mass to the velocity.</summary>
        public void AddForce(Vector2 force) { velocity += force * Engine.FixedStep / mass; }
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        /// <summary>What physics reports to one object: the other object's collider.</summary>
        public Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            Ignore(ignoredPairs, collider1, collider2, ignore);
        }

        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            return ignoredPairs.Contains((collider1, collider2));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            Ignore(ignoredLayers, layer1, layer2, ignore);
        }

        /// <summary>Keeps a pair both ways round, so the order of a lookup does not matter.</summary>
        static void Ignore<T>(HashSet<(T, T)> pairs, T first, T second, bool ignore)
        {
            if (ignore)
            {
                pairs.Add((first, second));
                pairs.Add((second, first));
            }
            else
            {
                pairs.Remove((first, second));
                pairs.Remove((second, first));
            }
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains((layer1, layer2)); }

        internal static void Reset()
        {
            ignoredPairs.Clear();
            ignoredLayers.Clear();
        }
    }

    /// <summary>No animation is drawn here, so the parameters a script sets are not kept.</summary>
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour { }

    public enum KeyCode { Return, Escape, Q, R, S, KeypadDivide, KeypadMinus, F1, F3, F4 }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>As in Unity, a name that is not an axis (here: none) throws.</summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == null)
            {
                throw new ArgumentException("Input Axis  is not setup.");
            }
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>Not in Unity: the host holds an axis at a value; 0 releases it.</summary>
        public static void SetAxis(string axisName, float value)
        {
            if (value == 0f)
            {
                axes.Remove(axisName);
            }
            else
            {
                axes[axisName] = value;
            }
        }

        /// <summary>Not in Unity: the host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame() { keys.Clear(); }

        internal static void Reset()
        {
            axes.Clear();
            keys.Clear();
        }
    }

    /// <summary>An image in a Resources folder beside the program loads as a Sprite of its name when asked for as one.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (typeof(T) == typeof(Sprite) && Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0)
            {
                return new Sprite { name = path } as T;
            }
            return null;
        }
    }

    public enum LogType { Error, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event Action quitting;
        public static event LogCallback logMessageReceived;

        public static void Quit() { quitting?.Invoke(); }

        /// <summary>A line on the console, or to the listeners when there are some.</summary>
        internal static void Log(string message, LogType type)
        {
            if (logMessageReceived == null)
            {
                Console.WriteLine(message);
            }
            else
            {
                logMessageReceived(message, "", type);
            }
        }

        internal static void Reset()
        {
            quitting = null;
            logMessageReceived = null;
        }
    }
}
