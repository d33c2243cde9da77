// Stand-in for the Unity engine's object model (UnityEngine): Object with Unity's fake null, GameObject,
// Component, Behaviour, MonoBehaviour and Transform. The rules come from ../shared/DESIGN.md; Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int _id = ++lastId;
        internal string _name;
        internal bool _destroyed;

        /// <summary>
        /// name has no setter in this stub, while Unity's Object.name can also be assigned.
        /// </summary>
        public virtual string name { get { return _name; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o._destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && Dead(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { Engine.Destroy(o); }
        /// <summary>
        /// This marks any object as kept even when it has a parent, whereas Unity applies
        /// DontDestroyOnLoad only to root GameObjects and just warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? (o as Component)?.gameObject)._kept = true; }
        public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Instantiate(original, position, rotation); }
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool _active = true, _kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            _name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return !_destroyed && _active && (transform._parent is null || transform._parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (_active == value || _destroyed) return;
            bool was = activeInHierarchy;
            _active = value;
            if (Engine.building > 0 || was == activeInHierarchy) return;
            if (value) Engine.WakeTree(this); else Engine.SleepTree(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)Attach((Component)Activator.CreateInstance(typeof(T), true)); }

        internal Component Attach(Component c)
        {
            c._go = this;
            components.Add(c);
            if (c is MonoBehaviour m) Engine.behaviours.Add(m);
            if (c is Rigidbody r) Engine.bodies.Add(r);
            if (c is Collider k) Engine.colliders.Add(k);
            if (c is MonoBehaviour b && Engine.building == 0 && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        /// <summary>
        /// Only the whole name is matched here, whereas Unity's GameObject.Find also accepts a
        /// slash-separated path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject _go;
        public GameObject gameObject { get { return _go; } }
        public Transform transform { get { return _go.transform; } }
        public string tag { get { return _go.tag; } }
        public override string name { get { return _go.name; } }
        public T GetComponent<T>() { return _go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m._awoken && Engine.building == 0 && gameObject.activeInHierarchy)
                    Engine.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool isActiveAndEnabled { get { return _enabled && !_destroyed && _go.activeInHierarchy; } }
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public Coroutine StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine, null, 0); return new Coroutine(); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopRoutines(this, false, routine); }
        public void StopAllCoroutines() { Engine.StopRoutines(this, false); }
        public void Invoke(string methodName, float time) { Engine.StartRoutine(this, null, methodName, time); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp, ls = new Vector3(1, 1, 1);
        internal Quaternion lr = Quaternion.identity;
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

        public Vector3 position
        {
            // Parent scale plays no part here, whereas Unity scales the local position by the
            // parents' scale before rotating and offsetting it, and the setter mirrors this.
            get { return _parent is null ? lp : _parent.position + _parent.rotation * lp; }
            set { lp = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent is null ? lr : _parent.rotation * lr; }
            set { lr = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public void Rotate(Vector3 eulers) { lr = lr * Quaternion.Euler(eulers); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
