// Stand-in for the game engine (UnityEngine): objects, components and scripts as the project's
// files use them. It is not the engine; Engine.Step plays one frame of them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive;
            bool bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Equality here is by reference only, so a destroyed object's Equals(null) is false, while
        /// in the engine Equals agrees with == and treats a destroyed object as null.
        /// </summary>
        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DestroyObject(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be passed, and a component throws InvalidCastException here,
            // whereas the engine clones the component's whole object and returns the copied
            // component.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool _active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _active = value;
            if (activeInHierarchy)
            {
                AwakeAll();
            }
        }

        private void AwakeAll()
        {
            foreach (Component c in components.ToArray())
            {
                Engine.Awake(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject._active)
                {
                    child.gameObject.AwakeAll();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            Engine.Deserialize(c);
            components.Add(c);
            if (activeInHierarchy)
            {
                Engine.Awake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && c.Alive)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type && c.Alive);
        }

        public static GameObject Find(string name)
        {
            // The name is compared whole here, whereas the engine's Find reads a name with slashes
            // as a path through parents.
            return Engine.objects.Find(go => go.Alive && go.activeInHierarchy && go.name == name);
        }

        public void SendMessage(string methodName)
        {
            Send(methodName, new object[0], true);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, new[] { value }, true);
        }

        // Calls the method on every script of the object, public or not.
        internal void Send(string methodName, object[] args, bool needsReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= c is MonoBehaviour && Engine.Call(c, methodName, args);
            }
            if (!received && needsReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name);
            copy.tag = tag;
            copy._active = _active;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components)
            {
                if (!(c is Transform))
                {
                    Component clone = c.CloneFor(copy);
                    copy.components.Add(clone);
                    if (copy.activeInHierarchy)
                    {
                        Engine.Awake(clone);
                    }
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        internal override bool Alive { get { return !destroyed && go.Alive; } }

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.go = owner;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it calls nothing, whereas in the engine enabled is a
        /// property that sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor(owner);
            clone.awoken = clone.started = false;
            return clone;
        }

        // Runs the routine up to its first yield now, the rest in later frames.
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned here, whereas the engine returns a Coroutine handle that
            // StopCoroutine or a yield can use.
            Engine.Resume(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Only position and rotation are kept, with no scale as the engine's Transform has, so
            // a parent's scale never affects a child's world position.
            get { return _parent is null ? _localPosition : _parent.position + _parent.rotation * _localPosition; }
            set { _localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent is null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        // Keeps the world position and rotation, as the engine does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return _parent is null ? this : _parent.root; } }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }
}
