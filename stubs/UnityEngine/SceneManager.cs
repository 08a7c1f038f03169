// Stands in for UnityEngine.SceneManagement.SceneManager: scenes are built in code by builders that the
// host registers with AddScene (stand-in only), in place of Unity's scene files.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        // Stand-in only: build makes the scene's objects when LoadScene(name) is called.
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        // Destroys at once every root not kept by DontDestroyOnLoad, then builds the named scene.
        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the stand-in (SceneManager.AddScene).");
                return;
            }
            foreach (GameObject root in EngineLoop.roots.ToArray())
            {
                if (!root.keepOnLoad)
                {
                    LifeCycle.DestroyNow(root);
                }
            }
            build();
        }
    }
}
