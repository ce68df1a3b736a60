// The host's typed commands: frames, keys, the pointer, clicks on view handlers, set, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns typed lines into actions on the running game: advancing frames, pressing keys and the
/// mouse, calling a method on a view or component found by type name, writing a field or property
/// through reflection, and printing the screen. Run splits each line and dispatches on its first
/// word; Find resolves "Type" or "Type#n" for both click and set. Show walks the open views, the
/// player and the other scene roots, writing through the one writer given to the constructor, with
/// Print and Path shaping its tree and labels.
/// </summary>
public class HostCommands
{
    /// <summary>
    /// Step given to each frame of the frames command: "frames 60" runs sixty steps of 1/60.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    /// <summary>
    /// Lets set reach instance fields and properties whatever their visibility.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly TextWriter _out;

    public HostCommands(TextWriter output) { _out = output; }

    /// <summary>Runs one command line; false after quit.</summary>
    public bool Run(string line)
    {
        // At most four words, so the fourth holds the rest of the line, spaces included; runs of
        // spaces give no empty words.
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        // A blank line or one starting with # is skipped and keeps the loop going.
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        try
        {
            switch (words[0])
            {
                // The count must parse as an int; zero or a negative count runs no frame.
                case "frames": for (int i = int.Parse(words[1]); i > 0; i--) EngineLoop.Frame(FrameTime); break;
                // Key names match KeyCode members without regard to case, so "key space" presses
                // KeyCode.Space; an unknown name throws ArgumentException.
                case "key": Input.Press(Key(words[1])); break;
                case "up": Input.Release(Key(words[1])); break;
                case "mouse": Input.MoveMouse(Number(words[1]), Number(words[2])); break;
                case "press": Input.Press(KeyCode.Mouse0); break;
                case "release": Input.Release(KeyCode.Mouse0); break;
                case "click": Click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                // The value is re-split from the trimmed line with a limit of three, so everything
                // after the path stays one string: "set View.m_Text hello world" writes "hello
                // world".
                case "set": Set(words[1], line.Trim().Split(' ', 3)[2]); break;
                case "show": Show(); break;
                case "clipboard": _out.WriteLine("clipboard: " + GUIUtility.systemCopyBuffer); break;
                // Only quit returns false, which ends the reading loop in Program.
                case "quit": return false;
                default: _out.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is MissingMemberException)
        {
            // Too few words, unparsable numbers, unknown key names and absent targets are reported
            // here and the host keeps going; any other exception, such as one thrown inside an
            // invoked method, leaves Run.
            _out.WriteLine("cannot " + line.Trim() + ": " + e.Message);
        }
        return true;
    }

    private static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);
    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>The open view of that type, else the nth active component of that type ("Type#2").</summary>
    private static Component Find(string typeName)
    {
        var parts = typeName.Split('#');
        // The suffix is one-based: "Type#2" gives index 1, a bare "Type" index 0, and a suffix
        // that is not a number throws FormatException.
        int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
        var view = UI_Manager.Instance.m_OpenUIList.Find(v => v.GetType().Name == parts[0]);
        // Index 0 returns the first open view of that type if there is one; other indexes, or no
        // open view, count active components across the scene.
        if (view != null && index == 0) return view;
        // Types match by short name, without namespace, and only components active in the
        // hierarchy count.
        var found = Roots().SelectMany(go => go.GetComponentsInChildren<Component>())
            .Where(c => c.GetType().Name == parts[0] && c.gameObject.activeInHierarchy).ToList();
        if (index >= found.Count) throw new MissingMemberException("no " + typeName + " on screen");
        return found[index];
    }

    /// <summary>
    /// Roots are the transforms with no parent; FindObjectsOfType returns only active objects, so
    /// inactive roots are left out.
    /// </summary>
    private static IEnumerable<GameObject> Roots() => UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject);

    private void Click(string typeName, string methodName, string arg)
    {
        var target = Find(typeName);
        var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public)
            ?? throw new MissingMemberException(typeName + " has no " + methodName);
        var ps = method.GetParameters();
        // A method with no parameters gets no arguments; otherwise the optional third word is
        // converted to its first parameter's type with invariant culture, so "2" becomes int 2.
        method.Invoke(target, ps.Length == 0 ? null : new[] { Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture) });
    }

    private void Set(string path, string value)
    {
        var names = path.Split('.');
        object target = Find(names[0]);
        // Each name after the first steps into a field, or a property when no field has that name:
        // "View.a.b 3" reads a from the view and writes 3 into its b. A path without a dot writes
        // nothing.
        for (int i = 1; i < names.Length; i++)
        {
            var field = target.GetType().GetField(names[i], Members);
            var property = field == null ? target.GetType().GetProperty(names[i], Members) : null;
            if (field == null && property == null) throw new MissingMemberException(path + ": no " + names[i]);
            var type = field?.FieldType ?? property.PropertyType;
            if (i < names.Length - 1) { target = field != null ? field.GetValue(target) : property.GetValue(target); continue; }
            object converted = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (field != null) field.SetValue(target, converted); else property.SetValue(target, converted);
        }
    }

    private void Show()
    {
        var app = ClientAPP.Instance;
        // The state's integer type is cast to LC_StateFactory.StateType for its name; with no
        // current state it prints "none".
        var state = app.m_kGameStateMachine.m_CurrentState;
        _out.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.00}s  state {1}", Time.time,
            state == null ? "none" : ((LC_StateFactory.StateType)state.m_iStateType).ToString()));
        foreach (var view in UI_Manager.Instance.m_OpenUIList)
        {
            _out.WriteLine("view " + view.m_uiName);
            // Components other than text, button, input field, slider or toggle print nothing.
            foreach (var c in view.gameObject.GetComponentsInChildren<Component>().Where(c => c.gameObject.activeInHierarchy))
            {
                string label = Path(c.transform, view.transform);
                switch (c)
                {
                    case Text t: _out.WriteLine("  text " + label + ": " + t.text); break;
                    case Button b: _out.WriteLine("  button " + label + (b.interactable ? "" : " (disabled)")); break;
                    case InputField f: _out.WriteLine("  input " + label + ": " + f.text + (f.interactable ? "" : " (disabled)")); break;
                    case Slider s: _out.WriteLine("  slider " + label + ": " + s.value.ToString("0.##", CultureInfo.InvariantCulture)); break;
                    case Toggle g: _out.WriteLine("  toggle " + label + ": " + (g.isOn ? "on" : "off")); break;
                }
            }
        }
        if (!string.IsNullOrEmpty(UI_TipsManager.Instance.m_CurrentTips)) _out.WriteLine("tip: " + UI_TipsManager.Instance.m_CurrentTips);
        var player = app.m_kGamePlayer;
        if (player != null)
        {
            // m_Score is looked up on the player's runtime type, so the score prints only when
            // that type has a public field of that name.
            var score = player.GetType().GetField("m_Score");
            _out.WriteLine(string.Format(CultureInfo.InvariantCulture, "player {0} at {1} hp {2:0.#}{3}", player.GetType().Name, player.transform.position,
                player.m_HP, score == null ? "" : " score " + score.GetValue(player)));
        }
        _out.WriteLine("scene:");
        // Roots holding a UI_Base or ClientAPP are skipped, since views are printed above, as are
        // roots not active themselves.
        foreach (var root in Roots().Where(r => r.activeSelf && r.GetComponent<UI_Base>() == null && r.GetComponent<ClientAPP>() == null))
            Print(root.transform, 1);
    }

    /// <summary>Prints the tree; more than eight same-named siblings (the oval's markers, a maze's gold) print as one count.</summary>
    private void Print(Transform t, int depth)
    {
        _out.WriteLine(new string(' ', depth * 2) + t.name + " " + t.localPosition);
        // Inactive children are skipped; grouping keeps names in the order each first appears.
        var children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf);
        foreach (var group in children.GroupBy(c => c.name))
        {
            if (group.Count() > 8) _out.WriteLine(new string(' ', depth * 2 + 2) + group.Key + " x" + group.Count());
            else foreach (var child in group) Print(child, depth + 1);
        }
    }

    /// <summary>
    /// Joins names from top's child down to t, leaving top out: for top/Panel/OK it gives Panel/OK,
    /// and for top itself an empty string.
    /// </summary>
    private static string Path(Transform t, Transform top) => t == top ? "" : (t.parent == top ? "" : Path(t.parent, top) + "/") + t.name;
}
