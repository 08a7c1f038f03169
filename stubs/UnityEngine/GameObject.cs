// Stands in for UnityEngine.GameObject: a named, tagged object with components and a transform,
// active or not. Activating it wakes its components (see LifeCycle).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        private readonly RectTransform rectTransform;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool isRoot)
        {
            this.name = name;
            rectTransform = new RectTransform();
            Attach(rectTransform);
            if (isRoot)
            {
                EngineLoop.roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return rectTransform; }
        }

        // As in Unity, a game object's gameObject is itself.
        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (isDestroyed || !active)
                {
                    return false;
                }
                Transform parent = rectTransform.parentTransform;
                return parent is null ? !isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            active = value;
            LifeCycle.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // On an active object the new component wakes at once, as in Unity.
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy)
            {
                LifeCycle.Wake(component);
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.isDestroyed && c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.isDestroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (!c.isDestroyed && c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        // This object and its descendants, depth first, skipping inactive ones unless asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                CollectInChildren(child.gameObject, includeInactive, found);
            }
        }

        // First active object of that name.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.activeInHierarchy && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }
}
