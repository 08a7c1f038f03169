// Stands in for Unity's player loop, which this machine lacks: the host drives frames, waits,
// application pauses and quit through this stand-in-only class, and Reset clears the world between runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        // Every script that has woken, in wake order; Start and Update follow this order.
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();

        // The loop's clock (Time.realtimeSinceStartup), the current frame and its length.
        internal static double clock;
        internal static int frameCount;
        internal static float deltaTime;

        public const float FrameLength = 1f / 30f;

        // The world's root objects in creation order (assets registered with Resources.AddPrefab are not among them).
        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        // One frame: Start for scripts not yet started, Update, due coroutines, Invoke and delayed
        // destroys, WaitForEndOfFrame, then the frame's pending Destroys.
        public static void Frame(float dt)
        {
            frameCount++;
            deltaTime = dt;
            clock += dt;

            RunStarts();
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (script.started && script.isActiveAndEnabled)
                {
                    LifeCycle.Call(script, "Update");
                }
            }
            Coroutines.RunDue();
            Coroutines.RunInvokes();
            foreach (KeyValuePair<Object, double> delayed in delayedDestroys.ToArray())
            {
                if (clock + 1e-5 >= delayed.Value)
                {
                    delayedDestroys.Remove(delayed);
                    Object.Destroy(delayed.Key);
                }
            }
            Coroutines.RunEndOfFrame();
            while (pendingDestroys.Count > 0)
            {
                Object[] destroying = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in destroying)
                {
                    LifeCycle.DestroyNow(obj);
                }
            }
            scripts.RemoveAll(s => s.isDestroyed);
        }

        // Start may wake more scripts, whose Start then runs in the same frame.
        private static void RunStarts()
        {
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour script in scripts.ToArray())
                {
                    if (!script.started && script.isActiveAndEnabled)
                    {
                        script.started = true;
                        startedAny = true;
                        if (LifeCycle.Call(script, "Start") is System.Collections.IEnumerator routine)
                        {
                            script.StartCoroutine(routine);
                        }
                    }
                }
            }
        }

        // Frames of 1/30 s for that many seconds.
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameLength - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Frame(FrameLength);
            }
        }

        // The application goes to the background for that long: no frames run, but the clock moves on.
        public static void Pause(float seconds)
        {
            SendToActiveScripts("OnApplicationPause", true);
            clock += seconds;
            SendToActiveScripts("OnApplicationPause", false);
        }

        // OnApplicationQuit to active scripts; PlayerPrefs are written, as Unity does on quit, and the
        // server clock stand-in keeps this run's seconds.
        public static void Quit()
        {
            SendToActiveScripts("OnApplicationQuit");
            PlayerPrefs.Save();
            GameServerClock.Save();
        }

        private static void SendToActiveScripts(string message, params object[] args)
        {
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (!script.isDestroyed && script.gameObject.activeInHierarchy)
                {
                    LifeCycle.Call(script, message, args);
                }
            }
        }

        // Destroys every object, kept ones included, at once; the clock goes back to 0 and the
        // stand-in forgets its state. Registered scenes and prefabs stay.
        public static void Reset()
        {
            try
            {
                foreach (GameObject root in roots.ToArray())
                {
                    LifeCycle.DestroyNow(root);
                }
            }
            finally
            {
                roots.Clear();
                scripts.Clear();
                pendingDestroys.Clear();
                delayedDestroys.Clear();
                Coroutines.Clear();
                clock = 0;
                frameCount = 0;
                deltaTime = 0f;
                PlayerPrefs.Forget();
                GameServerClock.Forget();
                Random.Forget();
            }
        }

        // Every object in the world, roots in order, each followed by its descendants.
        internal static List<GameObject> SceneObjects()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                AddTree(root, all);
            }
            return all;
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                AddTree(child.gameObject, all);
            }
        }
    }
}
