// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity is not rebuilt: this is a plain stand-in with the members that
// the game's scripts call; the engine's part (frames, scenes, callbacks) is in engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object equals null and is false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = a is null || a.destroyed, b_null = b is null || b.destroyed;
            return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        /// <summary>
        /// Unity's Equals treats a destroyed object as equal to null, as the == operator above
        /// does; this stub compares references only, so a destroyed object's Equals(null) is false.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Unity's ToString gives the name followed by the type in parentheses; this stub gives the
        /// name alone.
        /// </summary>
        public override string ToString() { return name; }
        internal virtual Object copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Unity also takes a component as the original, copies its object and returns the
            // copy's matching component; here the original is cast to GameObject, so a component
            // original reaches Engine.clone as null.
            GameObject clone = Engine.clone(original as GameObject);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeInHierarchy) Engine.activate(clone);
            return clone as T;
        }

        public static void Destroy(Object obj) { Engine.destroy_later(obj, 0); }
        public static void Destroy(Object obj, float seconds) { Engine.destroy_later(obj, seconds); }
        public static void DontDestroyOnLoad(Object obj) { Engine.game_object(obj).transform.root.gameObject.kept = true; }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        // The array's element type is the asked type, so "as show_values[]" works.
        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.live().Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
            Array typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active_self = true, kept, asset;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            attach(transform);
            Engine.objects.Add(this);
        }

        internal void attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy { get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active_self == value) return;
            bool was = activeInHierarchy;
            active_self = value;
            if (was && !value) Engine.deactivate(this);
            else if (!was && activeInHierarchy) Engine.activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            attach(c);
            if (activeInHierarchy) Engine.wake(c, true);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        // The object itself first, then its children depth first; active objects only.
        public T[] GetComponentsInChildren<T>() { return tree().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray(); }

        internal IEnumerable<GameObject> tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.tree()) yield return go;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and so null from
        /// FindGameObjectWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.live().Where(go => go.tag == tag && go.activeInHierarchy).ToArray(); }

        public void SendMessage(string method) { send(method, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { send(method, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { send(method, null, false, options); }
        public void SendMessage(string method, object value, SendMessageOptions options) { send(method, value, true, options); }

        void send(string method, object value, bool has_value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    MethodInfo m = Engine.method(c.GetType(), method, has_value);
                    if (m == null) continue;
                    received = true;
                    object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                    Engine.call(c, m, args);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
        public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy) Engine.callback(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Engine.start_coroutine(this, routine, null); }
        public void StartCoroutine(string method) { StartCoroutine(method, null); }

        public void StartCoroutine(string method, object value)
        {
            MethodInfo m = Engine.method(GetType(), method, value != null);
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            Engine.start_coroutine(this, (IEnumerator)m.Invoke(this, args), method);
        }

        public void StopCoroutine(string method) { Engine.stop_coroutines(this, method); }
        public void StopAllCoroutines() { Engine.stop_coroutines(this, null); }
        public void Invoke(string method, float seconds) { Engine.invoke(this, method, seconds); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parent_;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // No scale takes part in this stub: the world position is the parent's world position
            // plus the parent's world rotation applied to localPosition, where Unity also applies
            // each parent's scale.
            get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition; }
            set { localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
            set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parent_; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index outside 0 to childCount - 1 throws the list's ArgumentOutOfRangeException in
        /// this stub, where Unity throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 point)
        {
            Vector3 direction = point - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
        }

        // Along the object's own axes.
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
    }
}
