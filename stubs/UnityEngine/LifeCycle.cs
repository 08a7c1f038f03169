// Stands in for Unity's script life cycle: calls Awake/OnEnable when an object becomes active in the
// hierarchy, OnDisable when it stops being so, OnDestroy when it is destroyed, and other messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class LifeCycle
    {
        private const BindingFlags AnyInstanceMethod =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string, int), MethodInfo> methods =
            new Dictionary<(Type, string, int), MethodInfo>();

        // The script's own method of that name, public or not, from the script class or its bases.
        private static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != typeof(MonoBehaviour) && t is not null; t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(AnyInstanceMethod),
                    m => m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition);
                if (found is not null)
                {
                    break;
                }
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo method = FindMethod(script.GetType(), name, args.Length);
            if (method is null)
            {
                return null;
            }
            // An exception thrown by the script's method reaches the caller here and stops the
            // loop that called it (activation, deactivation or destroy). Unity instead logs such
            // an exception and goes on with the other scripts.
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // For Invoke: Unity complains when the method is missing.
        internal static void CallByName(MonoBehaviour script, string name)
        {
            if (FindMethod(script.GetType(), name, 0) is null)
            {
                Debug.LogError("Trying to Invoke method: " + script.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            Call(script, name);
        }

        // For iTween's oncomplete: every script on the object that has the method gets it.
        internal static void SendMessage(GameObject target, string name)
        {
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            {
                // Unity's SendMessage, by default, logs an error when no component has the method.
                // Here nothing is reported when no script has it.
                Call(script, name);
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Activate(go);
            }
            else if (wasActive && !isActive)
            {
                Deactivate(go);
            }
        }

        // go has just become active in the hierarchy: wake it and its active descendants, in hierarchy order.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        // Awake once in the component's life, then OnEnable if it is enabled.
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour script) || script.isDestroyed)
            {
                return;
            }
            if (!script.awoken)
            {
                script.awoken = true;
                EngineLoop.scripts.Add(script);
                Call(script, "Awake");
            }
            if (script.isEnabled && !script.enableCalled && script.gameObject.activeInHierarchy && !script.isDestroyed)
            {
                script.enableCalled = true;
                Call(script, "OnEnable");
            }
        }

        // go has just stopped being active in the hierarchy: its scripts are disabled and lose their coroutines.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script)
                {
                    Sleep(script);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        private static void Sleep(MonoBehaviour script)
        {
            Coroutines.StopAll(script);
            if (script.enableCalled)
            {
                script.enableCalled = false;
                Call(script, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (!(behaviour is MonoBehaviour script) || !script.gameObject.activeInHierarchy)
            {
                return;
            }
            if (script.isEnabled)
            {
                Wake(script);
            }
            else if (script.enableCalled)
            {
                script.enableCalled = false;
                Call(script, "OnDisable");
            }
        }

        // Destroys at once: OnDisable, then OnDestroy for scripts that woke, then the object is gone.
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.isDestroyed)
            {
                return;
            }
            GameObject owner = obj is Component c ? c.gameObject : obj as GameObject;
            if (owner is not null && owner.transform.root.gameObject.isAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            CallOnDestroy(go);
            MarkDestroyed(go);
            Transform parent = go.transform.parentTransform;
            if (parent is not null)
            {
                parent.children.Remove(go.transform);
            }
            else
            {
                EngineLoop.roots.Remove(go);
            }
        }

        private static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script && script.awoken && !script.isDestroyed)
                {
                    Call(script, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                CallOnDestroy(child.gameObject);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.isDestroyed = true;
            foreach (Component c in go.components)
            {
                c.isDestroyed = true;
                if (c is MonoBehaviour script)
                {
                    Coroutines.Forget(script);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour script)
            {
                if (script.enableCalled)
                {
                    script.enableCalled = false;
                    Call(script, "OnDisable");
                }
                if (script.awoken)
                {
                    Call(script, "OnDestroy");
                }
                Coroutines.Forget(script);
            }
            component.isDestroyed = true;
            component.gameObject.components.Remove(component);
        }
    }
}
