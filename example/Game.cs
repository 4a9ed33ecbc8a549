// The start: plays the Unity player's part for the game's scripts on the engine stand-in. It loads
// the scenes in their order from LoadingScene, runs the frame loop at 30 frames a second and turns
// typed lines into taps, drags and keys. No game rule lives here.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Game
{
    public static readonly string[] Scenes = { "LoadingScene", "MainMenuScene", "DinoSelection", "ModeSelection", "LevelSelection", "Levels", "FreeModeScene" };

    /// <summary>The finger that `hold` keeps down; a tap meanwhile is a second finger.</summary>
    static Touch[] held = new Touch[0];

    public Game()
    {
        Engine.frameStep = 1f / 30f;
        Engine.Start(Scenes, Layout.Scene);
    }

    public static void Main()
    {
        Game game = new Game();
        string line;
        while ((line = Console.ReadLine()) != null) game.Run(line);
    }

    public void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "tap": Drag(w[1], 0, 0, 0); break;
            case "drag": Drag(w[1], Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "hold": Drag(w[1], Number(w[2]), Number(w[3]), 0, false); break;
            case "lift":
                Touch finger = held.FirstOrDefault();
                held = new Touch[0];
                Release(finger.position);
                break;
            case "key":
                Input.PressKey(w[1]);
                Frames(2);
                break;
            case "wait": Frames((int)Math.Round(Number(w[1]) * 30)); break;
            case "send": Send(w[1], w[2]); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }

    /// <summary>
    /// Presses on the object, slides by the pixels as a finger does (at most 30 a frame), holds there
    /// for the rest of the seconds, releases and runs a frame with only the held finger down, or else
    /// keeps this finger down as the held one.
    /// </summary>
    static void Drag(string name, float dx, float dy, float seconds, bool release = true)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        Vector3 at = ScreenPoint(target), to = at + new Vector3(dx, dy, 0);
        Press(at, TouchPhase.Began);
        int slide = (int)Math.Ceiling((to - at).magnitude / 30), frames = Math.Max(slide, (int)Math.Round(seconds * 30));
        for (int i = 1; i <= frames; i++) Press(i < slide ? at + (to - at) * i / slide : to, i <= slide ? TouchPhase.Moved : TouchPhase.Stationary);
        if (release) Release(to);
        else Input.SetTouches(held = new[] { new Touch { position = to, phase = TouchPhase.Stationary } });
    }

    /// <summary>Lifts the finger or the mouse, then runs a frame with only the held finger down.</summary>
    static void Release(Vector3 at)
    {
        Press(at, TouchPhase.Ended);
        Input.SetTouches(held);
        Engine.Step();
    }

    /// <summary>
    /// One frame of the finger or the mouse (a touch on Android and iPhone, the mouse elsewhere), held
    /// until the phase ends it.
    /// </summary>
    public static void Press(Vector3 at, TouchPhase phase)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            Input.SetTouches(held.Append(new Touch { position = at, phase = phase, fingerId = held.Length }).ToArray());
        else
            Input.SetMouse(at, phase != TouchPhase.Ended);
        Engine.Step();
    }

    /// <summary>Where the object is on screen: a GUI texture by its rect, anything else as seen by the HUD camera.</summary>
    public static Vector3 ScreenPoint(GameObject target)
    {
        GUITexture gui = target.GetComponent<GUITexture>();
        if (gui != null)
        {
            Rect rect = gui.screenRect;
            return new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
        }
        Vector3 p = target.transform.position;
        Vector3 hud = GameObject.FindWithTag("HUDCamera").transform.position;
        return new Vector3(p.x - hud.x, p.y - hud.y, 0);
    }

    /// <summary>SendMessage to the active object of that name, or else to the one holding a script of that name.</summary>
    static void Send(string name, string method)
    {
        GameObject target = GameObject.Find(name) ?? UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.GetType().Name == name).Select(s => s.gameObject).FirstOrDefault();
        if (target == null) Console.WriteLine("no active object " + name);
        else target.SendMessage(method, target);
    }

    static void Show()
    {
        Console.WriteLine("in scene " + Application.loadedLevelName);
        Console.WriteLine("state: " + string.Join(" ", typeof(StaticVariables).GetFields().Select(f => f.Name + "=" + f.GetValue(null))));
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            string[] shown = Enumerable.Range(0, player.transform.childCount).Select(i => player.transform.GetChild(i).gameObject).Where(c => c.activeSelf).Select(c => c.name).ToArray();
            Console.WriteLine("player: " + player.transform.position + " playing " + (player.GetComponent<Animation>().playing ?? "nothing") + ", showing " + string.Join(", ", shown));
        }
        Transform camera = GameObject.FindWithTag("MainCamera").transform;
        Console.WriteLine("camera: " + camera.position + " facing " + camera.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture));
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            Console.WriteLine(text.gameObject.name + ": " + text.text);
    }
}
