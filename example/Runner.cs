// Runs a scene as the engine would: loads it, presses the scripted keys at their times, runs
// frames, follows LoadScene from scene to scene, and prints what a player would notice.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityStandIn;

public sealed class RunOptions
{
    public string Scene;
    public float Seconds = 10f;
    public List<KeyScript> Keys = new List<KeyScript>();
    public bool Cheating;
    public int LessonNo = 1;
    public string DataPath;
    public int Seed = 1;
}

/// <summary>A key press at Time, released at Release.</summary>
public sealed class KeyScript
{
    public KeyCode Key;
    public float Time;
    public float Release;

    /// <summary>KEY@T (a tap), KEY@T1-T2 (held from T1 to T2), KEY@T1-T2/STEP (taps every STEP).</summary>
    public static List<KeyScript> Parse(string text)
    {
        string[] parts = text.Split('@');
        KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[0], true);
        string when = parts[1];
        float step = -1f;
        if (when.Contains("/"))
        {
            step = Number(when.Substring(when.IndexOf('/') + 1));
            when = when.Substring(0, when.IndexOf('/'));
        }
        string[] range = when.Split('-');
        float from = Number(range[0]);
        float to = range.Length > 1 ? Number(range[1]) : from;
        List<KeyScript> keys = new List<KeyScript>();
        if (step > 0f)
        {
            for (float t = from; t <= to + 1e-4f; t += step)
            {
                keys.Add(new KeyScript { Key = key, Time = t, Release = t + Engine.FrameSeconds * 2f });
            }
        }
        else
        {
            keys.Add(new KeyScript { Key = key, Time = from, Release = range.Length > 1 ? to : from + Engine.FrameSeconds * 2f });
        }
        return keys;
    }

    private static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}

public static class Runner
{
    /// <summary>Seconds since the run started, in frames of 1/60 s.</summary>
    public static float Clock
    {
        get { return UnityEngine.Time.realtimeSinceStartup; }
    }

    /// <summary>Registers every scene and loads the first one; the frames are run by Frames.</summary>
    public static void Start(RunOptions options, Action<string> output)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(options.Seed);
        if (options.DataPath != null)
        {
            Host.DataPath = options.DataPath;
        }
        Engine.OutputHandler = line => output(Stamp() + line);
        Engine.SceneLoaded -= Loaded;
        Engine.SceneLoaded += Loaded;
        sceneOutput = output;
        Scenes.Cheating = options.Cheating;
        Scenes.LessonNo = options.LessonNo;
        Scenes.RegisterAll();
        Engine.LoadScene(options.Scene);
    }

    private static Action<string> sceneOutput;

    private static void Loaded(string scene)
    {
        sceneOutput?.Invoke(Stamp() + "scene " + scene + " loaded");
    }

    private static string Stamp()
    {
        return "[" + Clock.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7) + "] ";
    }

    /// <summary>Runs frames until Clock reaches the given time, pressing and releasing the keys on the way.</summary>
    public static void Frames(float until, List<KeyScript> keys)
    {
        while (Clock < until - 1e-4f)
        {
            float next = Clock + Engine.FrameSeconds;
            foreach (KeyScript k in keys)
            {
                if (Crosses(k.Time, next))
                {
                    Engine.Press(k.Key);
                }
                if (Crosses(k.Release, next))
                {
                    Engine.Release(k.Key);
                }
            }
            Engine.Step();
        }
    }

    // True when t falls in the frame that starts now and ends at next.
    private static bool Crosses(float t, float next)
    {
        return t >= Clock - 1e-4f && t < next - 1e-4f;
    }

    public static void Run(RunOptions options, Action<string> output)
    {
        Start(options, output);
        Frames(options.Seconds, options.Keys);
        output(Stamp() + "end: " + Summary());
    }

    public static string Summary()
    {
        string text = "scene " + Engine.CurrentScene + ", time " + Clock.ToString("0.00", CultureInfo.InvariantCulture) + " s";
        MolaControl player = MolaControl.Instance;
        if (player != null)
        {
            text += ", player HP " + player.MolaHp.ToString("0.##", CultureInfo.InvariantCulture) + ", MP " + player.MolaMp.ToString("0.##", CultureInfo.InvariantCulture) + ", " + (player.gameObject.activeInHierarchy ? "alive" : "dead") + " at " + player.transform.position;
        }
        return text;
    }
}
