// The start: does the host's part of a Unity player. It builds the scene, then plays one typed
// action a line from standard input, each followed by a frame, and shows the screen as text.
// Usage: dotnet run --project player [-- PREFS_FILE]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        // Invariant culture makes float.Parse, double.Parse and Convert.ChangeType read "0.5" as a
        // half, and makes F print "." decimals, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Setting the path reads the saved prefs file at once, so it must come before Load and the
        // first Frame, which is when the game's scripts can first read prefs.
        PlayerPrefs.path = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".farm-prefs");
        Engine.Load(Scene.Build);
        // One frame before any input runs every Start and a first Update, so the first look
        // already shows the started scene.
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // rest is the line after the first word with inner spaces kept, so "look  Barn/2"
            // gives "Barn/2". A failing action prints its message and the loop goes on.
            try { Play(words, line.Substring(line.IndexOf(words[0]) + words[0].Length).Trim()); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); }
            // Every action but wait, which runs its own frames, is followed by one frame so that
            // the game reacts before the next line is read.
            if (words[0] != "wait") Engine.Frame();
        }
        if (!Engine.quit) Engine.Quit();
    }

    static void Play(string[] words, string rest)
    {
        switch (words[0])
        {
            case "tap":
                var target = Find(rest);
                if (!target.activeInHierarchy) throw new Exception(rest + " is not active");
                var toggle = target.GetComponent<Toggle>();
                // A Toggle is flipped before the tap, as a click on it would flip it, so the
                // scripts told of the tap see the new value.
                if (toggle != null) toggle.isOn = !toggle.isOn;
                Engine.Tap(target);
                break;
            case "send":
                // The form is send PATH METHOD [ARG]. The path is a single word here, so unlike
                // with tap it cannot hold spaces.
                Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                // The key is down for exactly one frame and is then released.
                Engine.Frame();
                Input.keys.Clear();
                break;
            case "drag":
                // The form is drag X1 Y1 X2 Y2 in screen pixels: one frame pressed at the first
                // point, one frame held at the second, then a release with no frame of its own.
                var p = words.Skip(1).Select(float.Parse).ToArray();
                Input.mouseDown = Input.mouseHeld = true;
                Input.mousePosition = new Vector3(p[0], p[1]);
                Engine.Frame();
                Input.mouseDown = false;
                Input.mousePosition = new Vector3(p[2], p[3]);
                Engine.Frame();
                Input.mouseHeld = false;
                break;
            case "wait":
                // A wall-clock wait at about one frame per 10 ms, so Invoke and WaitForSeconds
                // timers fire as they would in real time.
                var end = DateTime.Now.AddSeconds(double.Parse(words[1]));
                while (DateTime.Now < end && !Engine.quit) { Engine.Frame(); Thread.Sleep(10); }
                break;
            case "look":
                // With no path, every root is shown under its own name; with a path, only that
                // subtree is shown, labelled with the path as typed.
                foreach (var root in rest == "" ? Engine.Roots : new[] { Find(rest) })
                    Look(root, rest == "" ? root.name : rest);
                break;
            default:
                throw new Exception("unknown action " + words[0] + "; try tap, send, key, drag, wait, look or quit");
        }
    }

    // A path is a root's name, then child names or indices, joined by "/".
    static GameObject Find(string path)
    {
        var parts = path.Split('/');
        var g = Engine.Roots.FirstOrDefault(r => r.name == parts[0]) ?? throw new Exception("no object " + parts[0]);
        foreach (var part in parts.Skip(1))
        {
            // A number below childCount picks by index, and anything else picks by name.
            // ShowItem's children are "1", "2", "3", "Next", so "ShowItem/1" gives the child named
            // "2" and "ShowItem/3" gives "Next".
            var t = int.TryParse(part, out var i) && i < g.transform.childCount ? g.transform.GetChild(i) : g.transform.FindChild(part);
            g = t?.gameObject ?? throw new Exception("no object " + path);
        }
        return g;
    }

    // What a UI button's OnClick or the Android side's UnitySendMessage does.
    static void Send(GameObject target, string method, string arg)
    {
        int argc = arg == null ? 0 : 1;
        // This finds the first script on the object that has a method of that name and argument
        // count. Without one, a public GameObject method such as SetActive is tried.
        var script = target.components.OfType<MonoBehaviour>().FirstOrDefault(s => Engine.Method(s.GetType(), method, argc) != null);
        var info = script != null ? Engine.Method(script.GetType(), method, argc) : typeof(GameObject).GetMethod(method);
        if (info == null) throw new Exception(target.name + " has no " + method);
        // The text is converted to the first parameter's type, so "true" becomes the bool that
        // SetActive takes.
        var args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, info.GetParameters()[0].ParameterType) };
        // Script methods go through Engine.Send, which prints their exceptions and returns null
        // instead of throwing.
        var result = script != null ? Engine.Send(script, method, args) : info.Invoke(target, args);
        if (info.ReturnType != typeof(void)) Console.WriteLine("-> " + result);
    }

    /// <summary>
    /// Up to three decimals with trailing zeros dropped: 4 prints "4" and 0.12345 prints "0.123".
    /// </summary>
    static string F(float v) { return v.ToString("0.###"); }

    // The screen's stand-in: each active object with what it shows.
    static void Look(GameObject g, string path)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!g.activeInHierarchy) return;
        var t = g.transform;
        var s = path + " " + g.name + ": pos=(" + F(t.position.x) + "," + F(t.position.y) + ")";
        if (t.localScale.x != 1 || t.localScale.y != 1) s += " scale=(" + F(t.localScale.x) + "," + F(t.localScale.y) + ")";
        var renderer = g.GetComponent<SpriteRenderer>();
        if (renderer != null) s += " sprite=" + (renderer.enabled ? (renderer.sprite == null ? "none" : renderer.sprite.name) + " a=" + F(renderer.color.a) : "hidden");
        var image = g.GetComponent<Image>();
        if (image != null) s += " image=" + (image.sprite == null ? "none" : image.sprite.name) + " color=(" + F(image.color.r) + "," + F(image.color.g) + "," + F(image.color.b) + ")";
        var text = g.GetComponent<Text>();
        if (text != null) s += " text=\"" + text.text + "\"";
        var button = g.GetComponent<Button>();
        if (button != null) s += " button=" + (button.enabled ? "on" : "off");
        var toggle = g.GetComponent<Toggle>();
        if (toggle != null) s += " toggle=" + (toggle.isOn ? "on" : "off");
        var animator = g.GetComponent<Animator>();
        if (animator != null) s += " anim=" + (animator.runtimeAnimatorController == null ? "" : animator.runtimeAnimatorController.name + ":") + animator.state;
        var camera = g.GetComponent<Camera>();
        if (camera != null) s += " size=" + F(camera.orthographicSize);
        Console.WriteLine(s);
        // Children are labelled by index, so a printed path such as "Barn/2" can be passed back to
        // Find.
        for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i).gameObject, path + "/" + i);
    }
}
