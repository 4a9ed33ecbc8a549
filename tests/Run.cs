using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the game from the example, as a new process, and what it prints.</summary>
public class Run
{
    readonly StringWriter output = new StringWriter();
    readonly Game game;

    public Run(params string[] lines)
    {
        StaticVariables.reset();
        StaticVariables.soundsEnabled = true;
        StaticVariables.game_Pause = false;
        StaticVariables.DinoId = 1;
        StaticVariables.LevelCounter = 0;
        PanoramaMonetization.Instance = null;
        Console.SetOut(output);
        game = new Game();
        Do(lines);
    }

    /// <summary>A challenge level chosen with the levels up to it unlocked; OK dismisses its objective.</summary>
    public static Run Level(int level, bool ok = true)
    {
        Run run = new Run("wait 1.5");
        PlayerPrefs.SetInt("UnlockedLevels", level);
        return run.Do("tap Play", "tap Select", "tap Challenge", "tap Level" + level, ok ? "tap OK" : "wait 0.1");
    }

    public Run Do(params string[] lines)
    {
        foreach (string line in lines) game.Run(line);
        return this;
    }

    /// <summary>What was printed since the last call.</summary>
    public string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>Holds the joystick pushed by the pixels until the condition holds or the seconds pass, then lets go.</summary>
    public Run Drive(Func<bool> until, float dy = 100, float seconds = 60)
    {
        Vector3 at = Game.ScreenPoint(GameObject.Find("Joystick")), to = at + new Vector3(0, dy, 0);
        Game.Press(at, TouchPhase.Began);
        for (int i = 0; i < seconds * 30 && !until(); i++) Game.Press(to, i == 0 ? TouchPhase.Moved : TouchPhase.Stationary);
        Game.Press(to, TouchPhase.Ended);
        Input.SetTouches();
        return this;
    }

    /// <summary>One frame with these fingers on the screen.</summary>
    public Run Fingers(params Touch[] touches)
    {
        Input.SetTouches(touches);
        Engine.Step();
        return this;
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<TextMesh>().text;
    }

    public static GameObject Player
    {
        get { return GameObject.FindWithTag("Player"); }
    }

    public static MainScript Level()
    {
        return Find("MainScript").GetComponent<MainScript>();
    }
}
