// The example that does the engine's part: it registers a builder for every scene the scripts
// load, loads the scene named on the command line, and runs frames of 1/60 s with the keys given
// on the command line.
//
//   dotnet run --project example -- <scene> [--seconds S] [--key KEY@T] [--key KEY@T1-T2]
//       [--key KEY@T1-T2/STEP] [--cheat] [--lesson N] [--data DIR] [--seed N]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || args[0].StartsWith("-"))
        {
            Console.Error.WriteLine("usage: <scene> [--seconds S] [--key KEY@T | KEY@T1-T2 | KEY@T1-T2/STEP] [--cheat] [--lesson N] [--data DIR] [--seed N]");
            return 2;
        }
        RunOptions options = new RunOptions { Scene = args[0] };
        for (int i = 1; i < args.Length; i++)
        {
            string value = i + 1 < args.Length ? args[i + 1] : "";
            switch (args[i])
            {
                case "--seconds":
                    options.Seconds = float.Parse(value, CultureInfo.InvariantCulture);
                    i++;
                    break;
                case "--key":
                    options.Keys.AddRange(KeyScript.Parse(value));
                    i++;
                    break;
                case "--cheat":
                    options.Cheating = true;
                    break;
                case "--lesson":
                    options.LessonNo = int.Parse(value, CultureInfo.InvariantCulture);
                    i++;
                    break;
                case "--data":
                    options.DataPath = value;
                    i++;
                    break;
                case "--seed":
                    options.Seed = int.Parse(value, CultureInfo.InvariantCulture);
                    i++;
                    break;
                default:
                    Console.Error.WriteLine("unknown option " + args[i]);
                    return 2;
            }
        }
        Runner.Run(options, Console.WriteLine);
        return 0;
    }
}
