// Building blocks for the scenes and prefabs that a Unity editor would have saved: child objects,
// labels, placeholder sprites, and Fill, which gives a component's empty UI fields an object each.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Ui
    {
        /// <summary>A new root object, inactive until the builder activates it.</summary>
        public static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        public static GameObject Child(Component parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            return Child(parent.transform, name);
        }

        public static T Add<T>(Component parent, string name) where T : Component
        {
            return Child(parent, name).AddComponent<T>();
        }

        public static T Add<T>(GameObject parent, string name) where T : Component
        {
            return Child(parent, name).AddComponent<T>();
        }

        public static Text Label(Component parent, string name, string text)
        {
            Text t = Add<Text>(parent, name);
            t.text = text;
            return t;
        }

        /// <summary>A label in Japanese that LocalizeTextBox turns to English elsewhere.</summary>
        public static Text Label(Component parent, string name, string text, string english)
        {
            Text t = Label(parent, name, text);
            LocalizeTextBox box = t.gameObject.AddComponent<LocalizeTextBox>();
            box.englishText = english;
            box.chaiText = string.Empty;
            box.kanText = string.Empty;
            return t;
        }

        /// <summary>A button as the editor makes one: a Button with its Image.</summary>
        public static Button Button(Component parent, string name)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<Image>();
            return go.AddComponent<Button>();
        }

        public static Button Button(GameObject parent, string name)
        {
            return Button(parent.transform, name);
        }

        public static Sprite Sprite(string path)
        {
            Sprite s = Resources.Load<Sprite>(path);
            if (s == null) Console.WriteLine("host: no placeholder sprite " + path);
            return s;
        }

        public static Sprite[] Sprites(string folder, int count)
        {
            Sprite[] list = new Sprite[count];
            for (int i = 0; i < count; i++) list[i] = Sprite(folder + "/" + i);
            return list;
        }

        /// <summary>
        /// Gives each empty inspector field of c of type Text, Image, Button, GameObject,
        /// Transform, Outline or Animator a child object of its own, named after the field.
        /// Fields set by hand before the call are kept.
        /// </summary>
        public static T Fill<T>(T c) where T : Component
        {
            for (Type type = c.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool shown = f.IsPublic ? f.GetCustomAttribute<HideInInspector>() == null : f.GetCustomAttribute<SerializeField>() != null;
                    if (!shown || (f.GetValue(c) as UnityEngine.Object) != null) continue;
                    Type t = f.FieldType;
                    object value = null;
                    if (t == typeof(GameObject)) value = Child(c, f.Name);
                    else if (t == typeof(Transform)) value = Child(c, f.Name).transform;
                    else if (t == typeof(RectTransform)) value = Child(c, f.Name).GetComponent<RectTransform>();
                    else if (t == typeof(Button)) value = Button(c, f.Name);
                    else if (t == typeof(Text) || t == typeof(Image) || t == typeof(Outline) || t == typeof(Animator))
                        value = Child(c, f.Name).AddComponent(t);
                    if (value != null) f.SetValue(c, value);
                }
            }
            return c;
        }
    }
}
