// Stand-in for the Unity engine's core (UnityEngine): objects, components, the frame loop, messages
// and coroutines. Not the engine: a plain replacement, written from what the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                Engine.destroys.Add((obj, Engine.Time + t));
            }
        }

        public static GameObject Instantiate(GameObject original) => Engine.Instantiate(original, original.transform.localPosition);

        /// <summary>
        /// The rotation argument is ignored here, while Unity gives the copy that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Matches the whole name only, while Unity treats a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.All().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Switching on runs Awake on behaviours that have not had it; unlike Unity, OnEnable and
        /// OnDisable are never called here.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes<RequireComponent>())
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    Add((Component)Activator.CreateInstance(required.type));
                }
            }
            return (T)Add(new T());
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public void SendMessage(string methodName) => Receive(methodName, new object[0]);

        public void SendMessage(string methodName, object value) => Receive(methodName, new[] { value });

        void Receive(string methodName, object[] args)
        {
            if (!Engine.Send(this, methodName, args))
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// This is a plain field copy, so references a component holds to its own object or
        /// children still point at the original after a clone. Unity's Instantiate redirects them
        /// to the copy's own parts.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();

        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public override string ToString() => GetType().Name + (enabled ? "" : "(disabled)");
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { owner = this, steps = routine };
            Engine.routines.Add(running);
            running.Next();
        }

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Members).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local;
        Vector3 scale = Vector3.one;
        Vector3 euler;
        public bool hasChanged;

        public Vector3 localPosition { get => local; set => Change(ref local, value); }
        public Vector3 localScale { get => scale; set => Change(ref scale, value); }
        public Vector3 eulerAngles { get => euler; set => Change(ref euler, value); }

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, ignoring the parent's
            // rotation and scale, which Unity applies. Likewise, eulerAngles stays the object's
            // own and is not combined with its parents'.
            get => parent == null ? local : parent.position + local;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// A path of child names split by '/', inactive children included.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(c => c.gameObject.name == part);
            }
            return found;
        }

        /// <summary>
        /// Keeps the world position, as Unity's SetParent does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Attach(newParent);
            position = world;
        }

        internal void Attach(Transform newParent)
        {
            Siblings().Remove(this);
            parent = newParent;
            Siblings().Add(this);
        }

        internal List<Transform> Siblings() => parent == null ? Engine.roots : parent.children;

        void Change(ref Vector3 field, Vector3 value)
        {
            hasChanged |= !field.Equals(value);
            field = value;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal int frame;
        internal double due;

        /// <summary>
        /// Runs to the next yield: null waits a frame, WaitForSeconds that much game time.
        /// </summary>
        internal void Next()
        {
            try
            {
                if (steps.MoveNext())
                {
                    frame = Engine.Frame + 1;
                    due = steps.Current is WaitForSeconds wait ? Engine.Time + wait.seconds : 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
            Engine.routines.Remove(this);
        }
    }

    /// <summary>
    /// The frame loop that the engine runs and the host drives: one Step a frame of 1/60 s.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Each frame is exactly 1/60 s, and Time is the frame count over 60, whereas Unity
        /// measures each frame's real length.
        /// </summary>
        internal const float deltaTime = 1f / 60f;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static int Frame;
        internal static bool loading;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static GameObject mouseTarget;

        internal static double Time => Frame / 60.0;

        public static void Step()
        {
            Frame++;
            Input.NextFrame();
            List<MonoBehaviour> behaviours = All().SelectMany(t => t.gameObject.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Only Start and Update run each frame; unlike Unity, LateUpdate and FixedUpdate are
            // never called here.
            foreach (MonoBehaviour b in behaviours.Where(b => b.started && Live(b)))
            {
                Call(b, "Update");
            }
            SendMouseMessages();
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (Frame >= r.frame && Time >= r.due - 1e-6)
                {
                    r.Next();
                }
            }
            DG.Tweening.Tween.Run();
            foreach (Rigidbody2D body in All().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<Rigidbody2D>()))
            {
                body.Simulate();
            }
            foreach (var d in destroys.Where(d => d.due <= Time + 1e-6).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            SceneManagement.SceneManager.Apply();
        }

        static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static void SendMouseMessages()
        {
            if (Input.GetMouseButtonDown(0) && Camera.main)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Picks the first active object in depth-first order whose 1 x 1 box, scaled by
                // localScale, holds the point and that has an enabled collider. Unity instead
                // raycasts against the colliders' real shapes and takes the hit.
                mouseTarget = All().Select(t => t.gameObject).FirstOrDefault(g => g.activeInHierarchy && Under(g, point)
                    && g.GetComponents<Behaviour>().Any(c => c.enabled && (c is BoxCollider || c is Collider2D)));
                Send(mouseTarget, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0))
            {
                Send(mouseTarget, "OnMouseDrag");
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Send(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
        }

        /// <summary>
        /// True when the point lies in the x-y box of the object's collider: 1 x 1 times its localScale.
        /// </summary>
        internal static bool Under(GameObject g, Vector3 point)
        {
            Vector3 p = g.transform.position, s = g.transform.localScale;
            return Math.Abs(point.x - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(point.y - p.y) <= Math.Abs(s.y) / 2;
        }

        /// <summary>
        /// Every object in the scene, depth first.
        /// </summary>
        internal static List<Transform> All()
        {
            var all = new List<Transform>();
            void Walk(Transform t)
            {
                all.Add(t);
                t.children.ForEach(Walk);
            }
            roots.ToList().ForEach(Walk);
            return all;
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            GameObject copy = Clone(original);
            copy.name += "(Clone)";
            copy.transform.position = position;
            Awaken(copy);
            return copy;
        }

        static GameObject Clone(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Skip(1))
            {
                Component component = c.Copy();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject).transform.Attach(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Awake on each behaviour that is now active in the hierarchy and has not had it.
        /// </summary>
        internal static void Awaken(GameObject g)
        {
            if (loading || !g.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            g.transform.children.ForEach(c => Awaken(c.gameObject));
        }

        internal static void Kill(Object obj)
        {
            if (!obj)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                g.transform.Siblings().Remove(g.transform);
                g.components.ForEach(c => c.destroyed = true);
                g.transform.children.ToList().ForEach(c => Kill(c.gameObject));
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Calls the method on each MonoBehaviour of the object; false when none has it.
        /// </summary>
        internal static bool Send(GameObject g, string name, params object[] args) => g && g.GetComponents<MonoBehaviour>().Count(b => Call(b, name, args)) > 0;

        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == name && Fits(m.GetParameters(), args));
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(b, args.Select(a => a is int n && method.GetParameters()[0].ParameterType == typeof(float) ? (float)n : a).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        static bool Fits(ParameterInfo[] parameters, object[] args) => parameters.Length == args.Length
            && parameters.Zip(args, (p, a) => p.ParameterType.IsInstanceOfType(a) || a is int && p.ParameterType == typeof(float)).All(fits => fits);

        /// <summary>
        /// An exception thrown by a script, printed as the engine's console shows it.
        /// </summary>
        internal static void Report(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
    }
}
