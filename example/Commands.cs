// The start: plays Unity's part. It registers each scene's builder, runs the frame loop and turns
// typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Commands : IDisposable
{
    /// <summary>
    /// Receives both the forwarded log lines and Show's listing; Show writes here directly, so its
    /// lines never enter the repeat count.
    /// </summary>
    readonly TextWriter output;
    /// <summary>
    /// Kept so Dispose removes the very delegate that was added; unsubscribing a fresh lambda would
    /// leave this one attached.
    /// </summary>
    readonly Application.LogCallback log;
    /// <summary>
    /// The last line printed through Write and how many identical lines were dropped after it;
    /// Flush resets both.
    /// </summary>
    string lastLine;
    int repeats;

    /// <summary>Registers the scenes and sends what the game logs to output; identical log lines in a row are collapsed.</summary>
    public Commands(TextWriter output)
    {
        this.output = output;
        Scenes.Register();
        // Stack trace and log type are dropped, so messages, warnings and errors all print as bare
        // text.
        log = (message, stackTrace, type) => Write(message);
        Application.logMessageReceived += log;
    }

    public void Dispose() => Application.logMessageReceived -= log;

    void Write(string line)
    {
        // Three "Hit" lines in a row print "Hit" once and leave repeats at 2; the next different
        // line or Flush then writes the note with 2.
        if (line == lastLine) { repeats++; return; }
        // Flushing first puts the repeat note right under the line it counts, before the new line.
        Flush();
        lastLine = line;
        output.WriteLine(line);
    }

    void Flush()
    {
        if (repeats > 0) output.WriteLine("  (the line above " + repeats + " more times)");
        repeats = 0;
        // With lastLine cleared, a line equal to the one before the flush prints again instead of
        // being counted.
        lastLine = null;
    }

    /// <summary>Opens a scene and lets its first frames run.</summary>
    public void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        SceneManager.EndFrame();
        Settle();
    }

    /// <summary>One frame, and more while scenes load, so a new scene has started.</summary>
    void Settle()
    {
        // At least one frame always runs; the loop stops at the first false from Host.Frame and
        // never runs more than five frames.
        for (int i = 0; i < 5 && Host.Frame(); i++) { }
    }

    void Frames(float seconds)
    {
        // Seconds over Host.FrameStep, rounded, with at least one frame even for zero or negative
        // seconds; Settle then adds up to five more.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Host.FrameStep)); i++) Host.Frame();
        Settle();
    }

    static Vector2 Point(string text)
    {
        // Parses "x,y" with the invariant culture, so "1.5,2" reads the same on any machine; a
        // point without a comma throws out of Run.
        string[] p = text.Split(',');
        return new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// An active object with the exact name and a Button wins, so click reaches the button even if
    /// a same-named label comes first.
    /// </summary>
    static GameObject Find(string name) =>
        Host.Objects.Where(g => g.activeInHierarchy && g.name == name).FirstOrDefault(g => g.GetComponent<Button>() != null)
        ?? Host.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

    /// <summary>Runs one command line; false on quit.</summary>
    public bool Run(string line)
    {
        // Runs of spaces give no empty words, and rest rejoins the words with single spaces; a
        // blank line returns without running a frame.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
                Button button = Find(rest)?.GetComponent<Button>();
                if (button == null) Write("No button " + rest + " on the screen");
                else if (!button.Press()) Write(rest + " can't be pressed now");
                Settle();
                break;
            case "type":
                // Only the second word names the field; the rest become its text, so "type
                // Nickname" alone sets an empty text.
                InputField field = Find(words.Length > 1 ? words[1] : string.Empty)?.GetComponent<InputField>();
                if (field == null) Write("No input field " + (words.Length > 1 ? words[1] : string.Empty));
                else field.text = string.Join(" ", words.Skip(2));
                Settle();
                break;
            case "draw":
                Vector2[] stroke = words.Skip(1).Select(Point).ToArray();
                foreach (Vector2 p in stroke)
                {
                    // Each point is held pressed for one frame; the release afterwards stays at
                    // the last mouse position, and with no points only the release happens.
                    Input.SetMouse(p, true);
                    Host.Frame();
                }
                Input.SetMouse(Input.mousePosition, false);
                Settle();
                break;
            case "touch":
                Vector2[] points = words.Skip(1).Select(Point).ToArray();
                for (int i = 0; i < points.Length; i++)
                {
                    // Three points give Began, Moved, Ended; a single point gets only Began,
                    // because the first-point test comes first.
                    TouchPhase phase = i == 0 ? TouchPhase.Began : i == points.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved;
                    Input.touches = new[] { new Touch { position = points[i], deltaPosition = i == 0 ? new Vector2(0, 0) : points[i] - points[i - 1], phase = phase } };
                    Host.Frame();
                }
                Input.touches = new Touch[0];
                Settle();
                break;
            case "tilt":
                string[] a = rest.Split(',');
                Input.acceleration = new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture));
                Settle();
                break;
            case "wait":
                Frames(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Flush();
                Show();
                break;
            case "quit":
                Flush();
                // Program also sends quit when input ends, so preferences are saved on either way
                // out.
                PlayerPrefs.Save();
                return false;
            default:
                Write("Commands: click NAME, type NAME TEXT, draw x,y x,y ..., touch x,y x,y ..., tilt x,y,z, wait SECONDS, show, quit");
                break;
        }
        // Every command ends with a flush, so a repeat note never carries over into the next
        // command's output.
        Flush();
        return true;
    }

    /// <summary>What the screen holds: each active object's texts, sprites, meshes, buttons and place, then the GUI labels.</summary>
    void Show()
    {
        output.WriteLine("[" + SceneManager.activeScene + "]");
        foreach (GameObject go in Host.Objects.Where(g => g.activeInHierarchy))
        {
            List<string> parts = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
                switch (c)
                {
                    case TMP_Text t: parts.Add("\"" + t.text + "\""); break;
                    case Text t: parts.Add("\"" + t.text + "\""); break;
                    case InputField f: parts.Add("input \"" + f.text + "\""); break;
                    case Image i:
                        if (i.sprite != null) parts.Add("sprite " + i.sprite.name);
                        // Two decimals in the invariant culture; for example a fill of 0.5 prints
                        // "filled 0.50".
                        if (i.fillAmount < 1f) parts.Add("filled " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                        if (i.color.a < 1f) parts.Add("alpha " + i.color.a.ToString("0.00", CultureInfo.InvariantCulture));
                        break;
                    case SpriteRenderer s when s.enabled && s.sprite != null: parts.Add("sprite " + s.sprite.name); break;
                    case SkinnedMeshRenderer r: parts.Add("mesh " + r.sharedMesh?.name + ", material " + r.material?.name); break;
                    case Button b: parts.Add(b.interactable ? "[button]" : "[button, locked]"); break;
                    case Animation an when an.playing != null: parts.Add("playing " + an.playing); break;
                    case ParticleSystem ps when ps.enableEmission: parts.Add("emitting"); break;
                }
            // UI objects never report a place; other objects do when moved off their parent's
            // origin or when they carry a component that is neither a MonoBehaviour nor a
            // Transform.
            bool placed = !(go.transform is RectTransform)
                && (go.transform.localPosition != Vector3.zero || go.GetComponents<Component>().Any(c => !(c is MonoBehaviour || c is Transform)));
            if (placed) parts.Add("at " + go.transform.position + " turned " + go.transform.eulerAngles);
            if (parts.Count > 0) output.WriteLine("  " + go.name + ": " + string.Join(", ", parts));
        }
        foreach (string label in GUI.labels) output.WriteLine("  GUI: " + label);
    }
}
