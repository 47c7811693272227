// Runs a scene through the example's own builders and runner, in a folder of its own (the
// working directory, where settings.ini goes, and the save folder), and keeps what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class SceneRun : IDisposable
{
    public readonly List<string> Lines = new List<string>();
    public readonly string Folder;
    private readonly string previousDirectory = Environment.CurrentDirectory;

    /// <summary>Starts scene; language is written to settings.ini first unless it is null.</summary>
    public SceneRun(string scene, string language = "English", bool cheat = false, int lesson = 1)
    {
        Folder = Path.Combine(Path.GetTempPath(), "scene-run-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Environment.CurrentDirectory = Folder;
        if (language != null)
        {
            File.WriteAllLines(Path.Combine(Folder, "settings.ini"), new[] { "BGM Volume=0.8", "SE  Volume=0.8", "Language=" + language });
        }
        Steamworks.SteamAPI.Shutdown();
        RunOptions options = new RunOptions { Scene = scene, DataPath = Path.Combine(Folder, "save"), Cheating = cheat, LessonNo = lesson };
        Runner.Start(options, Lines.Add);
    }

    public string SavePath
    {
        get { return Path.Combine(Folder, "save", "Molamola.sav"); }
    }

    /// <summary>Runs frames until the clock reaches seconds, with keys written as on the command line (Z@3, Z@3-5, Z@3-9/0.5).</summary>
    public void RunUntil(float seconds, params string[] keys)
    {
        Runner.Frames(seconds, keys.SelectMany(KeyScript.Parse).ToList());
    }

    public bool Saw(string text)
    {
        return Lines.Any(line => line.Contains(text));
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previousDirectory;
        Engine.Reset();
        try
        {
            Directory.Delete(Folder, true);
        }
        catch (IOException)
        {
        }
    }
}
