// The host: builds MenuPrincipal, then plays the commands read from standard input, one a line,
// until the input ends or the game quits. Its output is the engine stand-in's event log.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        Scenes.Register();
        Host.Load("MenuPrincipal");
        string line;
        // Reading stops at the end of input, or as soon as a frame has called Application.Quit,
        // which sets Host.Quitted.
        while (!Host.Quitted && (line = Console.ReadLine()) != null) {
            Execute(line);
        }
    }

    /// <summary>Plays one command line: press, hold, wait, look, click or show.</summary>
    public static void Execute(string line) {
        // Words are split on runs of spaces, and a blank line or one starting with # is skipped as
        // a comment.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // Only parse failures and missing words, as in "hold" with no count, are reported as a bad
        // command; other exception types, such as one thrown by a clicked method, pass on to Main.
        try {
            switch (w[0]) {
                case "press": Play(1, 0, 0, w.Skip(1)); break;
                case "hold": Play(int.Parse(w[1]), 0, 0, w.Skip(2)); break;
                // Seconds become whole frames of 0.02 s each: "wait 1.5" gives 1.5 / 0.02 = 75
                // frames with nothing held.
                case "wait": Play((int)Math.Round(Number(w[1]) / 0.02), 0, 0, new string[0]); break;
                // Mouse axes are held for a single frame, with no keys.
                case "look": Play(1, Number(w[1]), Number(w[2]), new string[0]); break;
                case "click": Click(w[1], w.Length > 2 ? w[2] : null); break;
                case "show": Show(w[1]); break;
                default: Console.Error.WriteLine("unknown command: " + w[0]); break;
            }
        } catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
            Console.Error.WriteLine("bad command: " + line);
        }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Play(int frames, float mouseX, float mouseY, System.Collections.Generic.IEnumerable<string> keys) {
        // Key names match KeyCode members ignoring case, and an unknown name throws
        // ArgumentException before any frame runs. After the frames, input is cleared so that the
        // next command starts with nothing held.
        Host.SetInput(mouseX, mouseY, keys.Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
        Host.Run(frames);
        Host.SetInput(0, 0);
    }

    static void Click(string method, string arg) {
        foreach (MonoBehaviour script in Host.Scripts()) {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null) continue;
            // Every parameter receives the same argument text converted to its type, so "click
            // SetScreenResolution 2" passes the int 2; a parameterless method ignores the
            // argument.
            object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // The control is set first, as a real click would set it, so the script reads the same
            // UI state: toggle args[0] is on and the others are off, or the dropdown is at the
            // chosen index.
            if (method == "SetScreenResolution") {
                Toggle[] toggles = (Toggle[])script.GetType().GetField("resolutionToggles").GetValue(script);
                for (int i = 0; i < toggles.Length; i++) toggles[i].isOn = i == (int)args[0];
            }
            if (method == "SetQuality") ((Dropdown)script.GetType().GetField("quality").GetValue(script)).value = int.Parse(arg);
            // Only the first script in scene order that declares the method is called.
            m.Invoke(script, args);
            return;
        }
        Console.Error.WriteLine("no script has " + method);
    }

    static void Show(string name) {
        GameObject g = Host.Find(name);
        if (g == null) {
            Console.WriteLine("show " + name + " gone");
            return;
        }
        // Position and Euler rotation print in Vector3's own string form, while alpha and
        // intensity get two decimals.
        string text = "show " + name + " active " + Host.Text(g.activeSelf) + " tag " + g.tag + " position " + g.transform.position + " rotation " + g.transform.rotation.eulerAngles;
        if (g.GetComponent<CanvasRenderer>() != null) text += " alpha " + g.GetComponent<CanvasRenderer>().GetAlpha().ToString("0.00", CultureInfo.InvariantCulture);
        if (g.GetComponent<Light>() != null) text += " intensity " + g.GetComponent<Light>().intensity.ToString("0.00", CultureInfo.InvariantCulture);
        if (g.GetComponent<Rigidbody>() != null) text += " velocity " + g.GetComponent<Rigidbody>().velocity;
        Console.WriteLine(text);
    }
}
