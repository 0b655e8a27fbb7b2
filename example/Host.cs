// The host's part, where Unity's player would be: it loads the start screen, then plays the scenes
// from typed commands, one a line (see README.md).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Reads one command a line until input ends or a script sets Application.quitting, which also
    /// stops a run loop early.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>
    /// The scene builders go into SceneManager.scenes before the first load by name, and quitting
    /// is reset so that a new start can follow an exitGame click, as each test's constructor does.
    /// </summary>
    public static void Begin()
    {
        Scenes.Register();
        Application.quitting = false;
        SceneManager.Load("Starting screen");
    }

    public static void Execute(string line)
    {
        // Empty entries are dropped, so extra spaces make no empty words; rest is everything after
        // the command word, so "gui Take Damage" gives "Take Damage".
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var rest = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault())
        {
            // Every key must parse as a KeyCode, in any case, or the line falls through to the
            // unknown-command message; "run 60 W D" holds W and D through all 60 frames and then
            // releases them.
            case "run" when words.Length > 1 && int.TryParse(words[1], out int frames)
                && words.Skip(2).All(k => Enum.TryParse<KeyCode>(k, true, out _)):
                Input.held.UnionWith(words.Skip(2).Select(k => Enum.Parse<KeyCode>(k, true)));
                for (int i = 0; i < frames && !Application.quitting; i++) Engine.Frame();
                Input.held.Clear();
                break;
            case "click" when words.Length == 2:
                // Only public instance methods that a live component declares itself are found;
                // the first such component in scene order gets the call at once, with no frame
                // run.
                var button = Engine.Live().Select(c => (script: c, method: c.GetType().GetMethod(rest, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
                    .FirstOrDefault(b => b.method != null);
                if (button.method == null) Console.WriteLine($"No button calls {rest} here.");
                else button.method.Invoke(button.script, null);
                break;
            case "gui" when words.Length > 1:
                // The label is set only while this one frame runs.
                GUI.clicked = rest;
                Engine.Frame();
                GUI.clicked = null;
                break;
            case "look":
                Console.WriteLine(SceneManager.activeScene);
                foreach (var o in Engine.Active())
                    Console.WriteLine($"  {o.name} [{o.tag}] at {o.transform.position}{Shows(o)}");
                break;
            default:
                Console.WriteLine($"Unknown command: {line} (try run N [KEY ...], click METHOD, gui LABEL, look)");
                break;
        }
    }

    // What an object shows a player; "+ 0" prints a first row's -0 inset as 0.
    static string Shows(GameObject o) => string.Concat(o.GetComponents<Component>().Select(c => c switch
    {
        Text t => $": \"{t.text?.Replace("\n", " ")}\"",
        SpriteRenderer s => $": sprite {s.sprite}",
        GUITexture g => $": texture {g.texture} at ({g.pixelInset.x}, {g.pixelInset.y + 0})",
        Light l => $": light {l.color}",
        Renderer r => $": colour {r.material.color}",
        _ => "",
    }));
}
