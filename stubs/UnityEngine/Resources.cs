// Stands in for UnityEngine.Resources: assets from the Resources folder beside the program
// (TextAsset from .csv/.txt, Sprite from .png) and prefabs that the host registers with AddPrefab.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        // Loaded file assets by file path, so that loading twice gives the same asset.
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        private static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        // Stand-in only: the prefab leaves the world and becomes an asset that Load finds under path.
        // It is never woken, found, updated or destroyed by LoadScene; its root is set active so that
        // its clones start active.
        public static void AddPrefab(string path, GameObject prefab)
        {
            Transform parent = prefab.transform.parentTransform;
            if (parent is not null)
            {
                parent.children.Remove(prefab.transform);
                prefab.transform.parentTransform = null;
            }
            EngineLoop.roots.Remove(prefab);
            prefab.isAsset = true;
            prefab.active = true;
            prefabs[path] = prefab;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // null when nothing of that type is at path, as in Unity.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                if (systemTypeInstance.IsInstanceOfType(prefab))
                {
                    return prefab;
                }
                if (typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    return prefab.GetComponent(systemTypeInstance);
                }
            }
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string extension in new[] { ".csv", ".txt" })
                {
                    Object text = LoadFile(Path.Combine(Folder, path + extension));
                    if (text is not null)
                    {
                        return text;
                    }
                }
            }
            if (systemTypeInstance.IsAssignableFrom(typeof(Sprite)))
            {
                return LoadFile(Path.Combine(Folder, path + ".png"));
            }
            return null;
        }

        // Every asset of that type in folder path, in name order (numbers by value), or the one asset at path.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Folder, path);
            if (!Directory.Exists(folder))
            {
                T single = Load<T>(path);
                return single is null ? new T[0] : new[] { single };
            }
            return Directory.GetFiles(folder)
                .OrderBy(f => NameKey(Path.GetFileNameWithoutExtension(f)), StringComparer.Ordinal)
                .Select(LoadFile)
                .OfType<T>()
                .ToArray();
        }

        // Numbers padded so that "2" comes before "10".
        private static string NameKey(string name)
        {
            return Regex.Replace(name, @"\d+", m => m.Value.PadLeft(20, '0'));
        }

        private static Object LoadFile(string file)
        {
            if (loaded.TryGetValue(file, out Object asset))
            {
                return asset;
            }
            if (!File.Exists(file))
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png":
                    asset = Sprite.Create(name);
                    break;
                case ".csv":
                case ".txt":
                    asset = new TextAsset(File.ReadAllText(file)) { name = name };
                    break;
                default:
                    return null;
            }
            loaded[file] = asset;
            return asset;
        }
    }
}
