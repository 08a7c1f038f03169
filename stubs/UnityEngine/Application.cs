// Stands in for UnityEngine.Application and SystemLanguage: the save folder and the device language
// come from the environment, and opening a web page prints its address.
using System;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        Korean = 23,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public static class Application
    {
        // PERSISTENT_DATA_PATH if set, else SaveData in the working directory; read at each access.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "SaveData") : path;
            }
        }

        // From LANG: ja, ko and zh, anything else is English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ja"))
                {
                    return SystemLanguage.Japanese;
                }
                if (lang.StartsWith("ko"))
                {
                    return SystemLanguage.Korean;
                }
                if (lang.StartsWith("zh"))
                {
                    return SystemLanguage.Chinese;
                }
                return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
        }
    }
}
