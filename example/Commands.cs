// The typed commands: scene, wait, press, show, pause, quit. Run takes one line and returns what
// it prints; Debug and the stand-ins write their own lines to standard output as they come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Run parses one typed line and dispatches it. press and show walk the live hierarchy through
    /// EngineLoop.Roots, and Components is shared with other callers.
    /// </summary>
    public static class Commands
    {
        /// <summary>True once quit has run (the host then stops reading).</summary>
        public static bool Ended;

        public static string Run(string line)
        {
            // Splitting on null separates on any whitespace, and empty entries are dropped. For
            // example, "  wait   2 " gives ["wait", "2"].
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // A blank or all-whitespace line does nothing and prints nothing.
            if (w.Length == 0)
            {
                return string.Empty;
            }
            try
            {
                switch (w[0])
                {
                    case "scene":
                        if (w.Length != 2) return "usage: scene NAME\n";
                        // One 1/30-second frame is run after loading, so the new scene is in place
                        // before the next command reads it.
                        SceneManager.LoadScene(w[1]);
                        EngineLoop.Frame(1f / 30);
                        return string.Empty;
                    case "wait":
                        // TryFloat also rejects negative seconds, so "wait -1" prints the usage
                        // line.
                        if (w.Length != 2 || !TryFloat(w[1], out float ws)) return "usage: wait SECONDS\n";
                        EngineLoop.Wait(ws);
                        return string.Empty;
                    case "pause":
                        if (w.Length != 2 || !TryFloat(w[1], out float ps)) return "usage: pause SECONDS\n";
                        EngineLoop.Pause(ps);
                        return string.Empty;
                    case "press":
                        return Press(w);
                    case "show":
                        return Show();
                    case "quit":
                        // Ended is set before EngineLoop.Quit, so the flag is already true however
                        // Quit returns.
                        Ended = true;
                        EngineLoop.Quit();
                        return string.Empty;
                    default:
                        return "unknown command: " + w[0] + "\n";
                }
            }
            catch (Exception e)
            {
                // Any failure inside a command becomes one error line, so a bad command does not
                // stop the command loop.
                return "error: " + Unwrap(e) + "\n";
            }
        }

        // The buttons whose state the scripts set, joined as the scene's click events join them: the
        // component and method that a click calls, then the component, field and (in an array) index
        // of the button. Such a method is pressed only while its button is active and interactable.
        static readonly (string type, string method, string holder, string field, int index)[] Buttons =
        {
            ("HeroContent", "PressLevelUpButton", "HeroContent", "levelUpButton", -1),
            ("FriendContent", "PressLevelUpButton", "FriendContent", "levelUpButton", -1),
            ("SkillContent", "PressLevelUpButton", "SkillContent", "levelUpButton", -1),
            ("SkillContent", "PressUseButton", "SkillContent", "useButton", -1),
            ("FooterMenu4", "PressHihouGetButton", "FooterMenu4", "getButton", -1),
            ("HihouContent", "PressLevelUpButton", "HihouContent", "thisButton", -1),
            ("FooterMenu5", "PressGoldButton", "FooterMenu5", "useButtonList", 0),
            ("FooterMenu5", "PressSkillButton", "FooterMenu5", "useButtonList", 1),
            ("FooterMenu5", "GatyaButton", "FooterMenu5", "useButtonList", 2),
            ("DialogPanel", "OpenTenseiPanel", "FooterMenu0", "tenseiButton", -1),
            ("FooterMenu3", "PressAreaBossButton", "FooterMenu3", "areaBossButton", -1),
            ("BossStatusPrefab", "PressSetButton", "BossStatusPrefab", "setButton", -1),
            ("Header", "PressTaisenButton", "Header", "taisenButton", -1),
        };

        /// <summary>
        /// Press resolves the type, the method and the nth active instance. It refuses if any
        /// button linked to that method is disabled, then calls the method and runs one frame.
        /// </summary>
        static string Press(string[] w)
        {
            if (w.Length < 3 || w.Length > 4) return "usage: press TYPE[#N] METHOD [INT]\n";
            string typeName = w[1];
            int n = 0;
            // "FriendContent#2" gives n = 2 and typeName FriendContent. With no # the first active
            // instance is used.
            int hash = typeName.IndexOf('#');
            if (hash >= 0)
            {
                if (!int.TryParse(typeName.Substring(hash + 1), out n) || n < 0) return "press: bad index in " + w[1] + "\n";
                typeName = typeName.Substring(0, hash);
            }
            object[] args = new object[0];
            if (w.Length == 4)
            {
                // An optional fourth word is passed as the method's one int argument.
                if (!int.TryParse(w[3], out int a)) return "press: not an int: " + w[3] + "\n";
                args = new object[] { a };
            }

            Type type = FindType(typeName);
            if (type == null) return "press: no component type " + typeName + "\n";
            // Only a method with no parameters or with one int parameter fits, and the first such
            // overload found is used.
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == w[2] && Fits(m, args));
            if (method == null) return "press: " + typeName + " has no method " + w[2] + (args.Length == 0 ? "()" : "(int)") + "\n";

            // Both lists serve the message. For example, with 3 found, 1 active and n = 1, it
            // prints "is not active (1 active, 2 inactive)".
            List<Component> all = Components(type, false);
            List<Component> active = Components(type, true);
            if (n >= active.Count)
            {
                return all.Count > active.Count
                    ? "press: " + w[1] + " is not active (" + active.Count + " active, " + (all.Count - active.Count) + " inactive)\n"
                    : "press: no " + w[1] + " (" + active.Count + " found)\n";
            }

            // Only table rows for this type and method are checked, so a method with no row is
            // pressed unchecked.
            foreach (var b in Buttons.Where(b => b.type == typeName && b.method == w[2]))
            {
                // When the button lives on the pressed component, the same instance n is checked.
                // Otherwise the first holder found, active or not, is used. For example,
                // DialogPanel.OpenTenseiPanel checks FooterMenu0's tenseiButton.
                Component holder = b.holder == typeName ? active[n] : Components(FindType(b.holder), false).FirstOrDefault();
                object field = holder?.GetType().GetField(b.field).GetValue(holder);
                Button button = b.index < 0 ? (Button)field : ((Button[])field)?[b.index];
                // A missing, hidden or non-interactable button stops the press before the method
                // runs.
                if (button == null || !button.gameObject.activeInHierarchy || !button.interactable) return "press: " + b.field + (b.index < 0 ? "" : "[" + b.index + "]") + " is disabled\n";
            }

            string result = string.Empty;
            try
            {
                method.Invoke(active[n], args);
            }
            catch (TargetInvocationException e)
            {
                result = "error: " + Unwrap(e) + "\n";
            }
            EngineLoop.Frame(1f / 30);
            return result;
        }

        static bool Fits(MethodInfo m, object[] args)
        {
            ParameterInfo[] p = m.GetParameters();
            return p.Length == args.Length && (p.Length == 0 || p[0].ParameterType == typeof(int));
        }

        static Type FindType(string name)
        {
            // The game's assembly is searched before the engine's, so a game type shadows an
            // engine type of the same name. Only Component types match.
            foreach (Assembly asm in new[] { typeof(CommonCanvas).Assembly, typeof(Component).Assembly })
            {
                Type t = asm.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>Components of a type in hierarchy order across the world's roots.</summary>
        public static List<Component> Components(Type type, bool activeOnly)
        {
            List<Component> list = new List<Component>();
            // The roots are copied to a list before walking them.
            foreach (GameObject root in EngineLoop.Roots.ToList())
            {
                Walk(root.transform, t =>
                {
                    // Skipping a transform does not stop the walk into its children. Those
                    // children are inactive in hierarchy too, so they are skipped in turn.
                    if (activeOnly && !t.gameObject.activeInHierarchy) return;
                    // IsInstanceOfType also matches subclasses of the requested type.
                    list.AddRange(t.gameObject.GetComponents<Component>().Where(type.IsInstanceOfType));
                });
            }
            return list;
        }

        /// <summary>
        /// Prints one line per active Text that has text and per active Image that has a sprite.
        /// Texts print as path and text, with line breaks escaped; images print their sprite name
        /// in brackets.
        /// </summary>
        static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in EngineLoop.Roots.ToList())
            {
                Walk(root.transform, t =>
                {
                    if (!t.gameObject.activeInHierarchy) return;
                    Text text = t.GetComponent<Text>();
                    if (text != null && !string.IsNullOrEmpty(text.text))
                    {
                        sb.Append(Path(t)).Append(": ").Append(text.text.Replace("\n", "\\n")).Append('\n');
                    }
                    Image image = t.GetComponent<Image>();
                    if (image != null && image.sprite != null)
                    {
                        sb.Append(Path(t)).Append(": [").Append(image.sprite.name).Append("]\n");
                    }
                });
            }
            return sb.ToString();
        }

        static void Walk(Transform t, Action<Transform> visit)
        {
            // Each parent is visited before its children, depth first in child order, so output
            // follows the hierarchy.
            visit(t);
            foreach (Transform c in t)
            {
                Walk(c, visit);
            }
        }

        static string Path(Transform t)
        {
            // For example, goldText under Header under Canvas gives "Canvas/Header/goldText".
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        static bool TryFloat(string s, out float f)
        {
            // The invariant culture makes "0.5" parse the same under any locale.
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) && f >= 0;
        }

        static string Unwrap(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            // Continuation lines are indented by two spaces, so a multi-line trace stays under its
            // "error:" line.
            return e.ToString().Replace("\n", "\n  ");
        }
    }
}
