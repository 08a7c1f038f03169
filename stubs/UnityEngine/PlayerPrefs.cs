// Stands in for UnityEngine.PlayerPrefs: string values kept in PlayerPrefs.json under
// Application.persistentDataPath, reloaded when that folder changes.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only strings are kept here. Unity's PlayerPrefs also has GetInt, SetInt, GetFloat, SetFloat,
    /// HasKey and DeleteAll, which this stub lacks.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                string folder = Application.persistentDataPath;
                if (values is null || loadedFrom != folder)
                {
                    string file = FilePath;
                    values = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                        : new Dictionary<string, string>();
                    loadedFrom = folder;
                }
                return values;
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void Save()
        {
            Dictionary<string, string> current = Values;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(current, new JsonSerializerOptions { WriteIndented = true }));
        }

        // Unsaved values are lost; the next access reads the file again.
        internal static void Forget()
        {
            values = null;
            loadedFrom = null;
        }
    }
}
