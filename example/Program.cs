// The host's part: lays out the puzzle scene, then runs a frame for each action read, one a line.
using System;
using UnityEngine;
using UnityEngine.Video;

public static class Program
{
    /// <summary>
    /// Engine.Reset runs first so the scene and input start empty; the closing Engine.Frame is the
    /// first one to see these scripts, so their Start runs after every field below is set.
    /// </summary>
    public static void LoadPuzzle()
    {
        Engine.Reset();
        var done = new GameObject("Completed");
        done.AddComponent<Animator>();
        var completed = done.AddComponent<Completed>();
        completed.audioSource = done.AddComponent<AudioSource>();
        completed.T = new[] { Clip("T1"), Clip("T2"), Clip("T3") };
        completed.F = new[] { Clip("F1"), Clip("F2") };
        completed.T5 = Clip("T5");
        // Slots come first and pieces reuse their names, so GameObject.Find("PieceN") returns the
        // slot, while a press over both picks the piece, as Engine.Under takes the last match.
        for (int i = 1; i <= 5; i++)
            Place(i, 100, 60);
        for (int i = 1; i <= 5; i++)
        {
            var piece = Place(i, 300, 50);
            piece.AddComponent<BoxCollider>();
            piece.AddComponent<Animator>();
            piece.AddComponent<MovePiece>().PlacePiece = KeyCode.Mouse0;
        }
        new GameObject("Touch").AddComponent<OnTouchDown>();
        new GameObject("StartButton").AddComponent<StartButton>();
        new GameObject("WindowsButtons").AddComponent<WindowsButtons>();
        var video = new GameObject("Video");
        video.AddComponent<ForVideo>().VideoPlayer = video.AddComponent<VideoPlayer>();
        Engine.Frame();
    }

    static AudioClip Clip(string name) => new() { name = name };

    /// <summary>
    /// Object i is centred at x = 100 * i; scale is full width, so Piece3 at y 300, size 50, covers
    /// x 275 to 325 and y 275 to 325.
    /// </summary>
    static GameObject Place(int i, float y, float size)
    {
        var g = new GameObject("Piece" + i);
        g.transform.position = new Vector3(100 * i, y, 0);
        g.transform.localScale = new Vector3(size, size, 1);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    public static void Act(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        // at holds only for three words whose last two are numbers; otherwise x and y go unused.
        var at = w.Length == 3 && float.TryParse(w[1], out x) && float.TryParse(w[2], out y);
        var button = w.Length == 3 ? GameObject.Find(w[1]) : null;
        switch (w.Length > 0 ? w[0] : "")
        {
            case "down" or "move" when at:
                Input.mousePosition = new Vector3(x, y, 0);
                if (w[0] == "down")
                    Input.pressed.Add(KeyCode.Mouse0);
                break;
            case "up":
                Input.released.Add(KeyCode.Mouse0);
                break;
            case "touch" when at:
                Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
                break;
            case "click" when button != null:
                button.SendMessage(w[2]);
                break;
            case "video":
                GameObject.Find("Video").GetComponent<VideoPlayer>().Play();
                break;
            // Unknown verbs, bad coordinates or an unknown object print the usage and return
            // without a frame.
            default:
                Console.WriteLine("actions: down X Y, move X Y, up, touch X Y, click OBJECT METHOD, video");
                return;
        }
        // Engine.Frame clears pressed, released and touches at its end, so each holds for one
        // action; mousePosition keeps its value.
        Engine.Frame();
    }

    static void Main()
    {
        LoadPuzzle();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Act(line);
    }
}
