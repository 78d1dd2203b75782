// Stand-in for Unity's engine core (objects, components, transforms), which can't be had here.
// Written from the calls in src/, not from Unity's code; see World.cs for the lifecycle and frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        private string m_Name = "";

        public virtual string name { get => m_Name; set => m_Name = value; }

        private static bool IsNull(Object o) => o is null || o.destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        /// <summary>
        /// The rotation is ignored in this stub, unlike Unity, which applies it to the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return World.Clone(original, null, position);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return World.Clone(original, parent, null);
        }

        /// <summary>
        /// Takes the object away at the end of the frame, or t seconds later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            World.Destroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in World.Live())
            {
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Set by the host on a prefab's root: the prefab and its children stay out of the scene.
        /// </summary>
        [NonSerialized] internal bool isPrefab;
        internal bool m_Active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            World.Register(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal bool inScene
        {
            get
            {
                Transform root = transform;
                while (root.parent is not null) root = root.parent;
                return !destroyed && !root.gameObject.isPrefab;
            }
        }

        /// <summary>
        /// Scene object whose components get messages.
        /// </summary>
        internal bool live => activeInHierarchy && inScene;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            bool was = live;
            m_Active = value;
            World.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            if (component is Transform replacement)
            {
                // A RectTransform takes the place of the plain Transform.
                replacement.TakeOver(transform);
                components[0] = replacement;
                transform = replacement;
                replacement.m_GameObject = this;
                return replacement;
            }
            Attach(component);
            if (live) World.Wake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.m_GameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found) return found;
            }
            return default;
        }

        /// <summary>
        /// Inactive children are searched too in this stub, unlike Unity, which by default returns
        /// only components on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name)
        {
            foreach (GameObject go in World.Live())
            {
                if (go.name == name) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in World.Live())
            {
                if (go.CompareTag(tag)) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            // Disabling sends no OnDisable in this stub, unlike Unity, which calls OnDisable when
            // a behaviour is disabled.
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                // Start follows before the next Update of an enabled component.
                if (value && m_GameObject.live) World.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            World.Schedule(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            World.Unschedule(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return World.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            World.StopCoroutines(this);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Transform : Component
    {
        [NonSerialized] private Transform m_Parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent => m_Parent;
        public int childCount => children.Count;

        /// <summary>
        /// Follows the parent's position (translation only).
        /// </summary>
        public Vector3 position
        {
            // Unlike Unity, no rotation or scale of a parent applies.
            get => m_Parent is null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent is null ? value : value - m_Parent.position;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Direct children only, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            // A path such as "A/B" is not followed in this stub, unlike Unity, which walks it down
            // the hierarchy.
            foreach (Transform child in children)
            {
                if (child.name == name) return child;
            }
            return null;
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            bool was = m_GameObject.live;
            Detach();
            m_Parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
            World.ActiveChanged(m_GameObject, was);
        }

        internal void Detach()
        {
            m_Parent?.children.Remove(this);
            m_Parent = null;
        }

        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            m_Parent = old.m_Parent;
            if (m_Parent is not null) m_Parent.children[m_Parent.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform child in children) child.m_Parent = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
