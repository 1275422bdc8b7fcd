// Stand-in for the rest of UnityEngine that the scripts call: values, camera, input, physics, sound,
// particles, sprites, lines, PlayerPrefs and Resources. Not the engine: a plain replacement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Equality here is exact on every component, while Unity's == also treats vectors that
        /// differ by a tiny amount as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt((double)d.x * d.x + (double)d.y * d.y + (double)d.z * d.z);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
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

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct LayerMask
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// Kept in the file PlayerPrefs.txt in the working folder, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        /// <summary>
        /// Each call rewrites the file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// The host registers what the Resources folder would hold; a registered object is out of the scene.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static void Add(string path, Object obj)
        {
            loaded[path] = obj;
            if (obj is GameObject g)
            {
                Engine.roots.Remove(g.transform);
            }
        }

        public static Object Load(string path) => loaded.TryGetValue(path, out Object obj) ? obj : null;
    }

    /// <summary>
    /// Input that the host sets: the cursor in screen pixels, button 0, fingers and tilt.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static int touchCount;
        public static bool pressed;
        static bool held;
        static bool was;

        /// <summary>
        /// Fingers hold button 0 as the engine's mouse simulation does.
        /// </summary>
        internal static void NextFrame()
        {
            was = held;
            held = pressed || touchCount > 0;
        }

        /// <summary>
        /// The button argument is ignored here, so every button reads as button 0, while Unity
        /// tracks each mouse button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => held && !was;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => was && !held;
        /// <summary>
        /// The name is ignored and mapped to mouse button 0, while Unity reads the virtual button
        /// of that name from its Input Manager settings.
        /// </summary>
        public static bool GetButtonUp(string buttonName) => GetMouseButtonUp(0);
    }

    /// <summary>
    /// Orthographic, 1080 x 1920 pixels, orthographicSize 5: 192 pixels a world unit.
    /// </summary>
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.All().Where(t => t.gameObject.tag == "MainCamera" && t.gameObject.activeInHierarchy)
            .Select(t => t.gameObject.GetComponent<Camera>()).FirstOrDefault(c => c);

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - 540) / 192, (position.y - 960) / 192, position.z);

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)) };
    }

    /// <summary>
    /// A ray from the camera: it runs along +z.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled BoxCollider whose box the ray crosses within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Transform t in Engine.All().Where(t => t.gameObject.activeInHierarchy && t.gameObject.GetComponents<BoxCollider>().Any(b => b.enabled)))
            {
                float half = Math.Abs(t.localScale.z) / 2;
                float distance = Math.Max(0, t.position.z - half - ray.origin.z);
                if (Engine.Under(t.gameObject, ray.origin) && t.position.z + half >= ray.origin.z && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.transform = t;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        bool asleep;

        public void Sleep() => asleep = true;
        public bool IsSleeping() => asleep;
        public void WakeUp() => asleep = false;

        /// <summary>
        /// An awake body gains gravity and moves by its velocity each frame.
        /// </summary>
        internal void Simulate()
        {
            // Only gravity and velocity act here, while in Unity bodies also meet colliders and go
            // to sleep by themselves.
            if (!asleep)
            {
                velocity = new Vector2(velocity.x + Physics2D.gravity.x * Engine.deltaTime, velocity.y + Physics2D.gravity.y * Engine.deltaTime);
                transform.position += new Vector3(velocity.x, velocity.y, 0) * Engine.deltaTime;
            }
        }

        public override string ToString() => $"Rigidbody2D({(asleep ? "asleep" : "awake")}, velocity {velocity})";
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts one second here, while Unity's length is the real length of the audio.
        /// </summary>
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double until = -1;

        public bool isPlaying => Engine.Time < until;

        public void Play()
        {
            Debug.Log("audio: " + gameObject.name);
            until = Engine.Time + (clip ? clip.length : 1f);
        }

        public void Stop() => until = -1;

        public override string ToString() => $"AudioSource({clip?.name}{(isPlaying ? ", playing" : "")})";
    }

    public class ParticleSystem : Component
    {
        double until = -1;

        public bool isPlaying => Engine.Time < until;

        public void Play()
        {
            Debug.Log("particles: " + gameObject.name + " at " + transform.position);
            // This counts as playing for exactly one second whatever the system's settings, while
            // in Unity the duration and particle lifetimes decide.
            until = Engine.Time + 1;
        }

        public override string ToString() => "ParticleSystem" + (isPlaying ? "(playing)" : "");
    }

    /// <summary>
    /// Art is a named blank placeholder.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;

        public override string ToString() => $"SpriteRenderer({sprite?.name})";
    }

    public class LineRenderer : Behaviour
    {
        public float startWidth = 1f;
        public float endWidth = 1f;
        Vector3[] points = new Vector3[2];

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;

        internal override Component Copy()
        {
            var copy = (LineRenderer)base.Copy();
            copy.points = (Vector3[])points.Clone();
            return copy;
        }

        public override string ToString() => FormattableString.Invariant($"LineRenderer(width {startWidth:F2}/{endWidth:F2}, points {string.Join(", ", points)})");
    }
}
