// Stands in for UnityEngine.Object: the base of every engine object and asset. A destroyed object
// compares equal to null, as in Unity. Instantiate, Destroy, DontDestroyOnLoad and FindObject(s)OfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool isDestroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // A destroyed object and null are equal; two live objects are equal only if they are the same.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.isDestroyed;
            bool bIsNull = b is null || b.isDestroyed;
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            if (other is null)
            {
                return isDestroyed;
            }
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent);
        }

        // The object goes at the end of the frame (see EngineLoop.Frame).
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.isDestroyed || EngineLoop.pendingDestroys.Contains(obj))
            {
                return;
            }
            EngineLoop.pendingDestroys.Add(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f)
            {
                Destroy(obj);
                return;
            }
            EngineLoop.delayedDestroys.Add(new KeyValuePair<Object, double>(obj, EngineLoop.clock + t));
        }

        // Keeps a root object across SceneManager.LoadScene; as in Unity, it does nothing for a child.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (target is Component component)
            {
                go = component.gameObject;
            }
            if (go is null)
            {
                return;
            }
            if (go.transform.parentTransform is not null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            List<Object> found = FindActive(type);
            return found.Count > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindActive(typeof(T)).ConvertAll(o => (T)o).ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return FindActive(type).ToArray();
        }

        // Components (or game objects) of the type on active objects, in hierarchy order.
        private static List<Object> FindActive(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component c in go.components)
                {
                    if (!c.isDestroyed && type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found;
        }
    }
}
