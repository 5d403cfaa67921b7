using System;
using UnityEngine;

/// <summary>
/// The host's part: creates the start's GameObject, as the engine would, and runs the player loop
/// for the number of frames given (300 by default).
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
        new GameObject("Main").AddComponent<global::Main>();
        for (int frame = 1; frame <= frames; frame++)
        {
            PlayerLoop.RunFrame();
        }
        Console.WriteLine("Ran " + frames + " frames.");
        return 0;
    }
}
