// The player's actions, one a line, standing in for touches:
//   click [GoName/]Component.Method [args]   what a button wired to that method does (GoName#2: the 2nd of that name)
//   set [GoName/]Component.field value       typing, sliding, ticking, picking (fires the listeners)
//   wait seconds                              runs frames for that much game time
//   show                                      the visible state of the loaded scene
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Runs one typed command against the loaded scene and answers with text: an empty string when
    /// a click, set or wait succeeds, the scene listing for show, and a line starting "error:"
    /// otherwise.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Lets the reflection lookups below reach public and non-public, instance and static
        /// members, with FlattenHierarchy adding public and protected static members declared on
        /// base classes.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        // The start sets this: `wait` then takes real time too (a frame step per frame), as idle frames do.
        public static bool RealTime;

        /// <summary>
        /// The first word picks the command and the rest are its arguments. Every exception is
        /// turned into an "error:" line, so a bad command never escapes to the caller. A blank line
        /// gives an empty answer.
        /// </summary>
        public static string Execute(string line)
        {
            var words = Split(line);
            if (words.Count == 0) return "";
            try
            {
                switch (words[0])
                {
                    // Arguments are separate words, so an argument that contains blanks must be
                    // quoted.
                    case "click": return words.Count < 2 ? "usage: click [GoName/]Component.Method [args]" : Click(words[1], words.Skip(2).ToList());
                    // The value is taken from the raw line rather than from the split words, so
                    // blanks inside it survive exactly as typed: `set A/B.c hello  there` keeps
                    // both spaces.
                    case "set": return words.Count < 3 ? "usage: set [GoName/]Component.field value" : Set(words[1], Rest(line, 2));
                    // A `wait` with no number fails at words[1], and that failure is reported as
                    // an error line by the catch below. The number is parsed with the invariant
                    // culture, so "0.5" is always read with a dot.
                    case "wait": return Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    case "show": return Show();
                    default: return "unknown command: " + words[0] + " (click, set, wait, show, quit)";
                }
            }
            catch (TargetInvocationException e) { return "error: " + Describe(e.InnerException); }
            catch (Exception e) { return "error: " + Describe(e); }
        }

        /// <summary>
        /// With RealTime off, EngineHost.RunFor gets the whole span at once. With it on, one frame
        /// runs per FrameStep, followed by a sleep of that step in milliseconds, with the fraction
        /// cut off.
        /// </summary>
        static string Wait(float seconds)
        {
            if (!RealTime) { EngineHost.RunFor(seconds); return ""; }
            // The 1e-4 slack keeps float drift from adding a frame. With a step of 0.1 and 0.3
            // seconds, t runs 0, 0.1, 0.2, giving three frames, even if the summed t lands just
            // under 0.3.
            for (float t = 0; t < seconds - 1e-4f; t += EngineHost.FrameStep)
            {
                EngineHost.Frame();
                System.Threading.Thread.Sleep((int)(EngineHost.FrameStep * 1000));
            }
            return "";
        }

        /// <summary>
        /// Gives the exception type, its message and the first line of its stack trace (the frame
        /// that threw). The stack trace part is left out when StackTrace is null.
        /// </summary>
        static string Describe(Exception e)
        {
            var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            return e.GetType().Name + ": " + e.Message + (at != null ? " " + at : "");
        }

        // Words split on blanks; "double quotes" keep blanks inside one word.
        static List<string> Split(string line)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            // `any` marks that a word has begun even if it has no characters yet. That is why `""`
            // yields an empty word and a run of blanks yields none.
            bool quoted = false, any = false;
            foreach (var c in line.Trim())
            {
                // Quotes only toggle the mode and are never copied, so they can sit mid-word: a"b
                // c"d becomes the single word `ab cd`. An unclosed quote keeps the rest of the
                // line as one word.
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) words.Add(sb.ToString());
                    sb.Clear(); any = false;
                }
                else { sb.Append(c); any = true; }
            }
            if (any) words.Add(sb.ToString());
            return words;
        }

        // The line after its first n words, as typed (one pair of surrounding quotes dropped).
        static string Rest(string line, int n)
        {
            var s = line.Trim();
            for (int i = 0; i < n; i++)
                s = s.Substring(s.IndexOfAny(new[] { ' ', '\t' }) is var k && k < 0 ? s.Length : k).TrimStart();
            // Quotes are stripped only when the text starts and ends with one and has at least two
            // characters, so a lone `"` is kept.
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        /// <summary>
        /// Candidates are the methods with that name and exactly as many parameters as arguments
        /// were given. They are tried in the order reflection lists them. The first one whose
        /// arguments all convert is invoked. A conversion failure moves on to the next candidate
        /// and is kept for the final error. An exception thrown by the invoked method itself is not
        /// caught here; it reaches Execute.
        /// </summary>
        static string Click(string target, List<string> args)
        {
            var comp = Find(target, out var member, out var error);
            if (comp == null) return error;
            var methods = comp.GetType().GetMethods(Any).Where(m => m.Name == member && m.GetParameters().Length == args.Count).ToList();
            if (methods.Count == 0) return "error: no method " + comp.GetType().Name + "." + member + " taking " + args.Count + " argument(s)";
            Exception last = null;
            foreach (var m in methods)
            {
                object[] values;
                try { values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray(); }
                catch (Exception e) { last = e; continue; }
                // Static methods are invoked without an instance.
                var result = m.Invoke(m.IsStatic ? null : comp, values);
                // A method that returns an IEnumerator only creates the coroutine, so it is
                // started on the component to make its body run in later frames.
                if (result is IEnumerator routine)
                    ((MonoBehaviour)comp).StartCoroutine(routine);
                return "";
            }
            return "error: arguments do not fit " + comp.GetType().Name + "." + member + ": " + last?.Message;
        }

        /// <summary>
        /// The member is looked up as a field first, then as a property. It must exist, or the
        /// error below is returned, even when the component is itself a control. In that case
        /// SetControl changes the control's own value whatever member was named: `set
        /// X/Slider.minValue 3` moves the slider's value.
        /// </summary>
        static string Set(string target, string value)
        {
            var comp = Find(target, out var member, out var error);
            if (comp == null) return error;
            var field = comp.GetType().GetField(member, Any);
            var prop = field == null ? comp.GetType().GetProperty(member, Any) : null;
            var type = field?.FieldType ?? prop?.PropertyType;
            if (type == null) return "error: no field " + comp.GetType().Name + "." + member;
            // The component itself is the control: `set Name/InputField.text value`.
            if (comp is InputField || comp is Slider || comp is Toggle || comp is Dropdown)
                return SetControl(comp, value);
            // A member holding a GameObject is resolved to its first control, tried in the order
            // InputField, Slider, Toggle, Dropdown, Text. Setting such a field then acts on that
            // control, not on the field.
            var current = field != null ? field.GetValue(comp) : prop.GetValue(comp);
            if (current is GameObject go)
                current = (object)go.GetComponent<InputField>() ?? (object)go.GetComponent<Slider>() ?? (object)go.GetComponent<Toggle>()
                    ?? (object)go.GetComponent<Dropdown>() ?? go.GetComponent<Text>();
            if (current is Component control && (control is InputField || control is Slider || control is Toggle || control is Dropdown || control is Text))
                return SetControl(control, value);
            // Any other engine object reference cannot be made from text, so it is refused.
            if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return "error: " + comp.GetType().Name + "." + member + " is not a control (" + type.Name + ")";
            // Plain values are converted and written straight into the member. No listeners run on
            // this path.
            var v = Convert(value, type);
            if (field != null) field.SetValue(comp, v); else prop.SetValue(comp, v);
            return "";
        }

        /// <summary>
        /// Changes the control as the player would, so its listeners run. An InputField also gets
        /// onEndEdit with the typed text, as when typing finishes. A Text only has its text
        /// replaced.
        /// </summary>
        static string SetControl(Component control, string value)
        {
            switch (control)
            {
                case InputField input:
                    input.text = value;
                    input.onEndEdit.Invoke(value);
                    break;
                case Slider slider:
                    slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case Toggle toggle:
                    toggle.isOn = (bool)Convert(value, typeof(bool));
                    break;
                case Dropdown dropdown:
                    // An option is matched by its text, ignoring case, first. Only if no option
                    // matches is the value read as an index. For options "Select Pot Type" and
                    // "Limit", "limit" picks 1 and "0" picks 0.
                    int index = dropdown.options.FindIndex(o => string.Equals(o.text, value, StringComparison.OrdinalIgnoreCase));
                    if (index < 0 && !int.TryParse(value, out index))
                        return "error: no option \"" + value + "\" in " + control.gameObject.name + ": " + string.Join(", ", dropdown.options.Select(o => o.text));
                    dropdown.value = index;
                    break;
                case Text text:
                    text.text = value;
                    break;
            }
            return "";
        }

        /// <summary>
        /// Text is converted by the target type. bool also accepts on/off/1/0; any other word goes
        /// to bool.Parse, which throws on anything but true/false. Enums are parsed ignoring case.
        /// Other types go through ChangeType with the invariant culture. A type it cannot handle
        /// throws, which in Click moves on to the next overload.
        /// </summary>
        static object Convert(string s, Type type)
        {
            if (type == typeof(string)) return s;
            if (type == typeof(bool))
                return s == "on" || s == "1" || (s != "off" && s != "0" && bool.Parse(s));
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
            {
                // A component or GameObject argument is the name of a GameObject, with an optional
                // #n, looked up through Find with a placeholder member. A GameObject is found by
                // its Transform, which every GameObject has. For example, a Text parameter given
                // "Title" searches "Title/Text.x".
                var c = Find(s + "/" + (type == typeof(GameObject) ? "Transform" : type.Name) + ".x", out _, out var error);
                if (c == null) throw new ArgumentException(error);
                return type == typeof(GameObject) ? c.gameObject : c;
            }
            return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        // "[GoName/]Component.member": the active component of that type (or a type it derives from),
        // on a GameObject of that name (or path ending) when one is given.
        static Component Find(string target, out string member, out string error)
        {
            member = null; error = null;
            // The last slash separates the object name from the rest, so the name may itself be a
            // path such as "Footer/Menu".
            int slash = target.LastIndexOf('/');
            string goName = slash < 0 ? null : target.Substring(0, slash);
            // "GoName#2/...": the 2nd active one of that name (rows cloned from one prefab share a name).
            int nth = 0, hash = goName == null ? -1 : goName.LastIndexOf('#');
            // The #n suffix is only taken when it is not at the start of the name and parses as a
            // number. "Row#x" stays a literal name.
            if (hash > 0 && int.TryParse(goName.Substring(hash + 1), out nth)) goName = goName.Substring(0, hash);
            string rest = target.Substring(slash + 1);
            int dot = rest.IndexOf('.');
            if (dot < 0) { error = "error: expected Component.member, got " + target; return null; }
            string typeName = rest.Substring(0, dot);
            member = rest.Substring(dot + 1);
            var found = new List<Component>();
            bool inactive = false;
            foreach (var go in All())
            {
                // The name matches an object's own name, its full path, or the end of its path
                // after a slash. "Footer/Menu" matches "Canvas/Footer/Menu".
                if (goName != null && go.name != goName && !Path(go).EndsWith("/" + goName) && Path(go) != goName) continue;
                foreach (var c in go.GetComponents<Component>())
                {
                    // Null component entries are skipped. Types are matched by their short name,
                    // checking the type and each of its base classes.
                    if (c == null || !IsA(c.GetType(), typeName)) continue;
                    // Inactive matches never count, but they are noted so the error can say "no
                    // active X".
                    if (go.activeInHierarchy) found.Add(c); else inactive = true;
                }
            }
            // The index counts active matches in hierarchy order. "Row#2" returns the second one.
            // "Row#3" with only two clears the list and falls through to the "no ..." error.
            if (nth > 0) { if (nth <= found.Count) return found[nth - 1]; found.Clear(); }
            // Without an index, exactly one match is required. Several matches produce a list of
            // names, which may repeat when rows share a name; that is what #n is for.
            if (found.Count == 1) return found[0];
            if (found.Count > 1)
                error = "error: several " + typeName + ", name one: " + string.Join(", ", found.Select(c => c.gameObject.name + "/" + typeName));
            else
                error = "error: no " + (inactive ? "active " : "") + typeName + (goName != null ? " on " + goName : "") + " in scene " + EngineHost.LoadedScene;
            return null;
        }

        /// <summary>
        /// Compares short type names up the base chain, so "Behaviour" matches any script and
        /// "Component" matches every component.
        /// </summary>
        static bool IsA(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
                if (t.Name == name) return true;
            return false;
        }

        /// <summary>
        /// Walks every object, inactive ones included, depth first and in scene order. Roots and
        /// children are pushed reversed so they pop in their original order: root 1, its subtree,
        /// then root 2.
        /// </summary>
        static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>(EngineHost.RootObjects.Select(g => g.transform).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--)
                    stack.Push(t.GetChild(i));
            }
        }

        /// <summary>
        /// Joins the names from the root down to the object, for example "Canvas/Footer/Menu".
        /// </summary>
        static string Path(GameObject go)
        {
            var t = go.transform;
            var path = t.name;
            while ((t = t.parent) != null) path = t.name + "/" + path;
            return path;
        }

        /// <summary>
        /// Each active root is listed at depth 1 and always printed. Below the roots, only branches
        /// that describe something are kept. The final newline is trimmed.
        /// </summary>
        public static string Show()
        {
            var sb = new StringBuilder("scene " + EngineHost.LoadedScene + "\n");
            foreach (var root in EngineHost.RootObjects.ToList())
                if (root.activeSelf)
                    Show(root.transform, 1, sb, true);
            return sb.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// Writes this object's line and then its active children. The line is rolled back to
        /// `mark` when neither it nor any descendant described anything, unless `always` is set.
        /// The return value tells the parent whether to keep its own line. For example, a Header
        /// whose children show nothing disappears together with them.
        /// </summary>
        static bool Show(Transform t, int depth, StringBuilder sb, bool always)
        {
            var what = new List<string>();
            foreach (var c in t.GetComponents<Component>())
            {
                switch (c)
                {
                    case InputField f:
                        // A password field is shown as one asterisk per character.
                        what.Add("input \"" + (f.contentType == InputField.ContentType.Password ? new string('*', f.text.Length) : f.text) + "\""); break;
                    // Text under an InputField, Button or Dropdown is skipped, because those
                    // parents already show it as their input, label or chosen option. Empty texts
                    // are skipped too.
                    case Text x when !string.IsNullOrEmpty(x.text) && !(x.transform.parent is Transform p && (p.GetComponent<InputField>() != null || p.GetComponent<Button>() != null || p.GetComponent<Dropdown>() != null)):
                        what.Add("\"" + x.text + "\""); break;
                    case Toggle g: what.Add("toggle " + (g.isOn ? "on" : "off")); break;
                    case Slider s: what.Add("slider " + Num(s.value) + " (" + Num(s.minValue) + ".." + Num(s.maxValue) + ")"); break;
                    case Dropdown d:
                        what.Add("dropdown \"" + (d.value >= 0 && d.value < d.options.Count ? d.options[d.value].text : "") + "\""); break;
                    case Image i when i.sprite != null && !string.IsNullOrEmpty(i.sprite.name): what.Add("image " + i.sprite.name); break;
                    // A sprite without a name is shown by its texture size instead, for example
                    // "image (1x1)".
                    case Image i when i.sprite != null && i.sprite.texture != null:   // a picture loaded at run time (no name)
                        what.Add("image (" + i.sprite.texture.width + "x" + i.sprite.texture.height + ")"); break;
                    case Button b:
                        var label = b.GetComponentInChildren<Text>();
                        // The button shows the label of its first child Text and a "(disabled)"
                        // mark. Any entry recorded for it in SceneKit.Wiring is shown after "->
                        // click".
                        what.Add("button" + (label != null && !string.IsNullOrEmpty(label.text) ? " \"" + label.text + "\"" : "") + (b.interactable ? "" : " (disabled)") + (SceneKit.Wiring.TryGetValue(b, out var cmd) ? " -> click " + cmd : ""));
                        break;
                }
            }
            // The length before this object's line, kept so the line can be removed again.
            int mark = sb.Length;
            sb.Append(new string(' ', 2 * depth)).Append(t.name);
            if (what.Count > 0) sb.Append(": ").Append(string.Join(", ", what));
            sb.Append('\n');
            bool shown = what.Count > 0;
            for (int i = 0; i < t.childCount; i++)
            {
                var child = t.GetChild(i);
                if (child.gameObject.activeSelf)
                    shown |= Show(child, depth + 1, sb, false);
            }
            if (!shown && !always) sb.Length = mark;
            return shown || always;
        }

        /// <summary>
        /// Up to two decimals, with trailing zeros dropped: 1 prints "1", 0.5 prints "0.5", 10.25
        /// prints "10.25".
        /// </summary>
        static string Num(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
