using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's start: it makes the scenes, runs the frames and passes on the player's typed
/// commands, one a line, then prints what the player sees.
/// </summary>
public static class Host
{
    // 64 frames a second: a binary fraction, so that game time adds up without rounding.
    const float FrameTime = 1f / 64;

    public static void Main(string[] args) {
        Start(args.Length == 2 ? int.Parse(args[0]) : 1280, args.Length == 2 ? int.Parse(args[1]) : 720);
        Console.Write(Shown("Splash"));
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null) {
            Console.Write(Run(line));
        }
    }

    public static void Start(int width, int height) {
        Screen.width = width;
        Screen.height = height;
        Engine.Quit = false;
        Engine.Scenes = Scenes.Names;
        Engine.MakeScene = Scenes.Make;
        Engine.Load(Scenes.Names[0]);
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var scene = Engine.Objects;
        try {
            switch (words[0]) {
                case "tap":
                    Frames(FrameTime, new Vector2(Number(words[1]), Number(words[2])));
                    break;
                case "hold":
                    Frames(Number(words[3]), new Vector2(Number(words[1]), Number(words[2])));
                    break;
                case "wait":
                    Frames(Number(words[1]), null);
                    break;
                case "move":
                    Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    Frames(FrameTime, null);
                    break;
                case "enter":
                    Engine.Enter(Find(words[1]));
                    Frames(FrameTime, null);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException) {
            return "? cannot read: " + line + "\n";
        }
        if (Engine.Objects == scene) {
            return Shown(null);
        }
        // A new scene shows once it has run its first frame.
        Frames(FrameTime, null);
        return Shown(Application.loadedLevelName);
    }

    static float Number(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name) {
        return Engine.Objects.First(o => o.name == name);
    }

    /// <summary>
    /// Runs frames for that much game time; a press there (from the top-left) begins in the first
    /// and ends in one frame more.
    /// </summary>
    static void Frames(float seconds, Vector2? press) {
        var frames = Math.Max(1, (int)Math.Round(seconds / FrameTime)) + (press == null ? 0 : 1);
        for (var frame = 0; frame < frames && !Engine.Quit; frame++) {
            var phase = frame == 0 ? TouchPhase.Began : frame == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
            Input.touches = press == null ? new Touch[0] : new[] { new Touch { phase = phase, position = new Vector2(press.Value.x, Screen.height - press.Value.y) } };
            Engine.Frame(FrameTime);
        }
        Input.touches = new Touch[0];
    }

    /// <summary>What the player sees, and what happened since the last command.</summary>
    static string Shown(string newScene) {
        var shown = new StringBuilder();
        if (newScene != null) {
            shown.AppendLine("scene " + newScene);
        }
        foreach (var control in GUI.Drawn) {
            shown.AppendLine("button " + control.rect + " \"" + control.label + "\"" + (control.background == null ? "" : " [" + control.background.name + "]"));
        }
        foreach (var picture in Engine.Objects.Where(o => o.active).Select(o => o.guiTexture).Where(t => t != null && t.enabled)) {
            var rect = picture.screenRect;
            rect.y = Screen.height - rect.y - rect.height;
            shown.AppendLine("texture " + picture.gameObject.name + " " + rect + " " + picture.texture?.name);
        }
        foreach (var text in Engine.Objects.Where(o => o.active).Select(o => o.guiText).Where(t => t != null)) {
            shown.AppendLine("text " + text.gameObject.name + " \"" + text.text + "\"");
        }
        foreach (var clip in Engine.Clips) {
            shown.AppendLine("clip " + clip);
        }
        Engine.Clips.Clear();
        if (Engine.Quit) {
            shown.AppendLine("quit");
        }
        return shown.ToString();
    }
}
