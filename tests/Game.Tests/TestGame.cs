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

    // The start over a ground box; machines of mass 1000 with four blades of carry 200 for it to build.
    public static Main StartOnGround()
    {
        Main main = Start();
        BoxCollider box = new GameObject("Ground").AddComponent<BoxCollider>();
        box.gameObject.layer = PhysicsLayers.Ground;
        box.center = new Vector3(0f, -0.5f, 0f);
        box.size = new Vector3(1000f, 1f, 1000f);
        return main;
    }

    public static HoverMachineImplementor HoverMachine(float x, float height)
    {
        GameObject go = new GameObject("Machine");
        go.transform.position = new Vector3(x, height, 0f);
        go.AddComponent<Rigidbody>().mass = 1000f;
        go.AddComponent<DigitalInputState>();
        for (int i = 0; i < 4; i++)
        {
            GameObject blade = new GameObject("Blade");
            blade.transform.SetParent(go.transform);
            blade.transform.localPosition = new Vector3(i < 2 ? -1f : 1f, 0f, i % 2 == 0 ? -1f : 1f);
            blade.AddComponent<HoverBladeImplementor>().maxCarryMass = 200f;
        }
        return go.AddComponent<HoverMachineImplementor>();
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
        }
    }
}
