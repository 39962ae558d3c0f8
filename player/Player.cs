/*
 * Runs the game from standard input. Main starts scene 0 through Engine and hands each line to Do,
 * which carries out one command and then runs at least one frame, so every line moves time on.
 * Commands reach the scripts the way a player's input would: taps and trigger events go to the
 * objects' components, keys and drags go through Engine's input, and call invokes a public method
 * by reflection. Do reports bad input and thrown exceptions, then carries on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part, as on the phone. Loads scene 0, then reads commands, one a
/// line, each followed by one frame.
/// </summary>
public static class Player
{
    static void Main()
    {
        Start("playerprefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
        }
    }

    /// <summary>Starts at scene 0 with the PlayerPrefs of the file (in memory only if null).</summary>
    public static void Start(string prefsFile)
    {
        // PlayerPrefs are opened before scene 0 loads because the menu's scripts may read them as
        // they wake. Reset comes first so that a second Start begins with no objects or scenes
        // left over.
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        Engine.Start(0);
    }

    public static void Do(string line)
    {
        // Runs of spaces count as one separator. A blank line returns here without running a
        // frame.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        int frames = 1;
        try
        {
            switch (w[0])
            {
                // Everything after the target is passed as one argument, rejoined with single
                // spaces. With no words after it, a method without parameters is called, as in
                // call Stars.RewardDoubleCoins.
                case "call": Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
                case "tap":
                    foreach (IPointerDownHandler h in Active(w[1]).GetComponents<IPointerDownHandler>())
                    {
                        // A disabled handler does not answer, as in Unity's event system.
                        if (((Behaviour)h).enabled) h.OnPointerDown(new PointerEventData());
                    }
                    break;
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); break;
                case "drag": Engine.Drag(new Vector2(Number(w[1]), Number(w[2]))); break;
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                case "hit": UnityEngine.Object.Destroy(Active(w[1])); break;
                case "enter":
                case "leave":
                    // enter A B sends OnTriggerEnter2D to every component of A, with B's
                    // Collider2D as the other collider. leave does the same with OnTriggerExit2D.
                    Collider2D incoming = Active(w[2]).GetComponent<Collider2D>();
                    foreach (Component c in Active(w[1]).GetComponents<Component>())
                    {
                        Engine.Send(c, w[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", incoming);
                    }
                    break;
                // Time runs at sixty frames a second, so wait 0.5 runs 30 frames. A wait that
                // rounds to no frames still runs 1.
                case "wait": frames = Math.Max(1, (int)Math.Round(Number(w[1]) * 60)); break;
                case "show":
                    foreach (GameObject o in w.Length > 1 ? new[] { Active(w[1]) } : Engine.Objects.Where(o => o.transform.parent == null).ToArray())
                    {
                        Show(o.transform, 0);
                    }
                    break;
                case "prefs":
                    foreach (string pref in PlayerPrefs.Lines) Console.WriteLine(pref);
                    break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot do \"" + line.Trim() + "\": " + e.Message);
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Active(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>A tap on a button wired to Type.Method, on the first active object with that component.</summary>
    static void Call(string target, string arg)
    {
        // The type is whatever comes before the last dot, so Stars.RewardDoubleCoins gives Stars
        // and RewardDoubleCoins. Without a dot, Substring throws ArgumentOutOfRangeException, an
        // ArgumentException that Do reports.
        string typeName = target.Substring(0, target.LastIndexOf('.'));
        string methodName = target.Substring(typeName.Length + 1);
        Component c = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(x => x.GetType().Name == typeName)
            ?? throw new ArgumentException("no active " + typeName);
        // Only public methods count, chosen by name and by having zero or one parameter. Among
        // overloads with that count, the first one found wins.
        MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException("no handler " + target + (arg == null ? "()" : "(arg)"));
        object value = null;
        if (arg != null)
        {
            Type type = m.GetParameters()[0].ParameterType;
            // An int parameter parses the text, and a GameObject parameter takes the first object
            // of that name, active or not. Any other type is given the text as it is.
            value = type == typeof(int) ? int.Parse(arg) : type == typeof(GameObject) ? Engine.Objects.FirstOrDefault(o => o.name == arg) ?? throw new ArgumentException("no object " + arg) : (object)arg;
        }
        object result = m.Invoke(c, arg == null ? null : new[] { value });
        if (m.ReturnType != typeof(void)) Console.WriteLine(result);
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        Console.WriteLine(new string(' ', depth * 2) + t.name + string.Concat(t.gameObject.GetComponents<Component>().Select(Describe)));
        foreach (Transform child in t)
        {
            Show(child, depth + 1);
        }
    }

    static string Describe(Component c)
    {
        string s;
        switch (c)
        {
            case Transform t:
                // The Transform adds no brackets, only its local position and its world rotation,
                // each shown only when it differs from zero or identity.
                return (t.localPosition.Equals(default(Vector3)) ? "" : " pos " + t.localPosition) + (t.rotation.Equals(Quaternion.identity) ? "" : " rot " + t.rotation);
            case Text x: s = "Text \"" + x.text + "\"" + Tint(x.color); break;
            case Image x: s = "Image" + (x.sprite ? " " + x.sprite.name : "") + Tint(x.color); break;
            case Button x: s = x.interactable ? "Button" : "Button not interactable"; break;
            case Animator x: s = "Animator" + string.Concat(x.values.Select(v => " " + v.Key + "=" + v.Value)); break;
            case SkinnedMeshRenderer x: s = "SkinnedMeshRenderer " + (x.material ? x.material.name : ""); break;
            case AudioSource x: s = x.isPlaying ? "AudioSource playing" : "AudioSource"; break;
            default: s = c.GetType().Name; break;
        }
        // Trailing spaces are trimmed, so a renderer with no material prints
        // [SkinnedMeshRenderer]. A disabled Behaviour gets off.
        return " [" + s.TrimEnd() + (c is Behaviour b && !b.enabled ? " off" : "") + "]";
    }

    static string Tint(Color color)
    {
        return color.Equals(new Color(1f, 1f, 1f, 1f)) ? "" : " " + color;
    }
}
