// Stands in for what Unity's Object.Instantiate does: copies a GameObject's whole hierarchy with every
// component's fields, and points references into the original hierarchy at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags InstanceFields =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // The copy is placed under parent (keeping its local position) or as a root, then wakes if active.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject;
            if (original is Component component)
            {
                source = component.gameObject;
            }
            if (source is null)
            {
                throw new ArgumentException("The stand-in clones only game objects and components", nameof(original));
            }

            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var components = new List<Component>();
            GameObject copy = CopyTree(source, null, copies, components);
            foreach (Component c in components)
            {
                CopyFields(c, (Component)copies[c], copies);
            }
            copy.name = source.name + "(Clone)";

            if (parent is not null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            else
            {
                EngineLoop.roots.Add(copy);
            }
            if (copy.activeInHierarchy)
            {
                LifeCycle.Activate(copy);
            }
            return (Object)copies[original];
        }

        // New objects and blank components, before any field is copied.
        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> copies, List<Component> components)
        {
            var go = new GameObject(source.name, false);
            go.active = source.active;
            go.tag = source.tag;
            copies[source] = go;

            var from = (RectTransform)source.transform;
            var to = (RectTransform)go.transform;
            copies[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            if (parent is not null)
            {
                to.parentTransform = parent;
                parent.children.Add(to);
            }

            foreach (Component c in source.components)
            {
                if (c is Transform || c.isDestroyed)
                {
                    continue;
                }
                var blank = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(blank);
                copies[c] = blank;
                components.Add(c);
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, to, copies, components);
            }
            return go;
        }

        // Every instance field of the component's own classes except [NonSerialized] ones.
        private static void CopyFields(Component from, Component to, Dictionary<object, object> copies)
        {
            if (from is Behaviour behaviour)
            {
                ((Behaviour)to).isEnabled = behaviour.isEnabled;
            }
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(InstanceFields))
                {
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        field.SetValue(to, Remap(field.GetValue(from), copies));
                    }
                }
            }
        }

        // Engine objects inside the original become their copies; arrays, lists and [Serializable]
        // classes are copied with their contents remapped; anything else is shared.
        private static object Remap(object value, Dictionary<object, object> copies)
        {
            if (value is null)
            {
                return null;
            }
            if (value is Object)
            {
                return copies.TryGetValue(value, out object copy) ? copy : value;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string)
            {
                return value;
            }
            if (copies.TryGetValue(value, out object done))
            {
                return done;
            }
            if (value is Array array && array.Rank == 1)
            {
                var newArray = (Array)array.Clone();
                copies[value] = newArray;
                for (int i = 0; i < newArray.Length; i++)
                {
                    newArray.SetValue(Remap(array.GetValue(i), copies), i);
                }
                return newArray;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var newList = (IList)Activator.CreateInstance(type);
                copies[value] = newList;
                foreach (object item in (IList)value)
                {
                    newList.Add(Remap(item, copies));
                }
                return newList;
            }
            if (IsPlainSerializable(type))
            {
                object newObject = memberwiseClone.Invoke(value, null);
                copies[value] = newObject;
                for (Type t = type; t is not null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(InstanceFields))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            field.SetValue(newObject, Remap(field.GetValue(value), copies));
                        }
                    }
                }
                return newObject;
            }
            return value;
        }

        // A [Serializable] class of the game's own, such as Skill (not a delegate nor a library collection).
        private static bool IsPlainSerializable(Type type)
        {
            return type.IsClass
                && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(type)
                && !(type.Namespace ?? "").StartsWith("System");
        }
    }
}
