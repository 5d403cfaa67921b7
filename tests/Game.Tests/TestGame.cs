using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the engine would: an empty scene, the start component, then frames.
/// </summary>
internal static class TestGame
{
    public static Main Start()
    {
        PlayerLoop.Reset();
        return new GameObject("Main").AddComponent<Main>();
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
        }
    }
}
