// Stand-in for Unity (not Unity): Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with only the members the game's scripts call, behaving as Unity runs them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Propagate(this, !was);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (activeInHierarchy && !Engine.building && c is MonoBehaviour mb) Engine.Enable(mb);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            // A missing component of an engine type is added and returned here, unlike Unity,
            // where GetComponent returns null when the object has none.
            foreach (Component c in components) if (c is T t) return t;
            // The engine's own components are there wherever a script asks for one, as in the missing scenes.
            return typeof(T).Assembly == typeof(GameObject).Assembly && !typeof(T).IsAbstract ? AddComponent<T>() : null;
        }

        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) found |= Engine.Call(mb, methodName, value);
            if (!found) Engine.Error("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components) if (c is T found) return found;
            return GetComponent<T>();
        }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledNow, started;

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.enabledNow = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Position here is only the parent's position plus localPosition, ignoring the
            // parent's rotation and scale, unlike Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                bool inScene = Engine.InScene(gameObject);
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Engine.roots.Remove(gameObject);
                // Setting parent here keeps localPosition and localScale as they were, unlike
                // Unity, where assigning parent keeps the world position and adjusts the local
                // values.
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else if (inScene) Engine.roots.Add(gameObject);
                if (was != gameObject.activeInHierarchy) Engine.Propagate(gameObject, !was);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        // Finds a child by name or a/b/c path, active or not. Where the missing scene would hold a child that
        // isn't there, a blank child of that name is made (the scenes are not written, see shared/scenes.md).
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Child(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParentQuiet(t);
                }
                t = next;
            }
            return t;
        }

        internal Transform Child(string childName)
        {
            foreach (Transform c in children) if (c.name == childName) return c;
            return null;
        }

        internal void SetParentQuiet(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }
    }
}
