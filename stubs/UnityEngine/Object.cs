// Stand-in for the Unity engine: objects, game objects, components and the messages they get.
// Plain, written from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> pending = new List<Object>();
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            return Instantiate(original, go.transform.position, go.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = go.Clone(null);
            copy.name = go.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation.Equals(new Quaternion()) ? Quaternion.identity : rotation;
            copy.Sync();
            return (T)(original is GameObject ? (Object)copy : copy.components[go.components.IndexOf((Component)(Object)original)]);
        }

        public static void Destroy(Object obj) { pending.Add(obj); }
        public static void DestroyImmediate(Object obj) { obj.Kill(); }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.Active<T>().FirstOrDefault();
        }

        internal virtual void Kill() { destroyed = true; }

        internal static void Flush()
        {
            while (pending.Count > 0)
            {
                var now = pending.ToArray();
                pending.Clear();
                foreach (var o in now)
                    if (o) o.Kill();
            }
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity sends Awake and OnEnable to a ScriptableObject when it is created; this stub only
        /// constructs it, so neither runs.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T)); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool isPrefab;
        /// <summary>
        /// Unity throws when an undefined tag is assigned; here any string is accepted.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        internal bool activeInHierarchy
        {
            get { return activeSelf && !isPrefab && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            foreach (var type in components)
                if (type != typeof(RectTransform)) AddComponent(type);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            c.Sync();
            return c;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Sync();
        }

        public void SendMessage(string methodName, params object[] args)
        {
            // With no receiver, Unity's SendMessage by default logs an error; this stub does
            // nothing.
            foreach (var c in components.ToArray()) c.Send(methodName, args);
        }

        // The components of type T on the objects that are active in the scene.
        internal static IEnumerable<T> Active<T>() { return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>(); }

        /// <summary>
        /// Unity treats a '/' in the name as a path through the hierarchy; here the whole string
        /// must equal one object's name.
        /// </summary>
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
        /// <summary>
        /// Unity's primitive also gets a MeshFilter and a MeshRenderer; here it gets only a
        /// SphereCollider, whatever the type.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString(), typeof(SphereCollider)); }

        // Awake, OnEnable and OnDisable for each component below this object, as its state now asks.
        internal void Sync()
        {
            foreach (var c in components.ToArray()) c.Sync();
            foreach (var child in transform.children.ToArray()) child.gameObject.Sync();
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = (GameObject)MemberwiseClone();
            copy.isPrefab = false;
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform = (Transform)copy.components[0];
            copy.transform.SetParent(parent);
            all.Add(copy);
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal override void Kill()
        {
            foreach (var c in components.ToArray()) c.Kill();
            foreach (var child in transform.children.ToArray()) child.gameObject.Kill();
            transform.SetParent(null);
            all.Remove(this);
            base.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(gameObject, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (var child in go.transform.children) Collect(child.gameObject, found);
        }

        internal virtual void Sync() { }

        internal virtual Component CopyTo(GameObject go)
        {
            // Unity's Instantiate copies only serialized fields, duplicating lists and arrays and
            // redirecting references into the cloned hierarchy; this shallow copy carries every
            // field, and references still point at the original's objects.
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }

        // Calls the method of that name, public or private, if the component has one.
        internal object Send(string method, params object[] args)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return null;
        }
    }

    public class Behaviour : Component
    {
        bool enabledSelf = true;
        internal bool awoken, started, wasOn;

        public bool enabled
        {
            get { return enabledSelf; }
            set { enabledSelf = value; Sync(); }
        }

        internal bool isOn { get { return enabledSelf && !destroyed && gameObject.activeInHierarchy; } }

        internal override void Sync()
        {
            if (destroyed) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (isOn != wasOn)
            {
                wasOn = !wasOn;
                Send(wasOn ? "OnEnable" : "OnDisable");
            }
            if (!active) MonoBehaviour.routines.RemoveAll(r => r.owner == this);
        }

        internal override Component CopyTo(GameObject go)
        {
            var c = (Behaviour)base.CopyTo(go);
            c.awoken = c.started = c.wasOn = false;
            return c;
        }

        internal override void Kill()
        {
            if (wasOn)
            {
                wasOn = false;
                Send("OnDisable");
            }
            if (awoken) Send("OnDestroy");
            MonoBehaviour.routines.RemoveAll(r => r.owner == this);
            base.Kill();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            routines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Send(methodName)); }
        public void StopCoroutine(Coroutine routine) { routines.Remove(routine); }
        public void Invoke(string methodName, float time) { invokes.Add((this, methodName, Time.time + time)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float resumeAt;
        int frame;

        internal bool due { get { return frame < Time.frameCount && resumeAt <= Time.time; } }

        internal void Step()
        {
            frame = Time.frameCount;
            if (!routine.MoveNext())
            {
                MonoBehaviour.routines.Remove(this);
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parent ? parent.root : this; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 position
        {
            // Unity folds the parents' scale into the world position; this stub ignores
            // localScale, so a child at local (1,0,0) under a parent scaled 2 sits 1 unit off here
            // and 2 in Unity.
            get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
            set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
        }

        public Quaternion rotation
        {
            get { return parent ? parent.rotation * localRotation : localRotation; }
            set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
        }

        // Yaw about y, pitch about x and roll about z, in degrees from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                var q = rotation;
                return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                    Degrees(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
                    Degrees(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
        }

        static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

        // Keeps the world position and rotation.
        public void SetParent(Transform newParent)
        {
            var pos = position;
            var rot = rotation;
            if (parentTransform) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent) newParent.children.Add(this);
            position = pos;
            rotation = rot;
        }

        internal override Component CopyTo(GameObject go)
        {
            var t = (Transform)base.CopyTo(go);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Unity's RectTransform.rect is read-only, computed from anchors and size; here it is a
        /// plain field that is changed only when it is assigned.
        /// </summary>
        public Rect rect;
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
