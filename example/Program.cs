using System;
using UnityEngine;

/// <summary>
/// The host's part: lays out the scene (a ground box and one hover machine with four blades), creates
/// the start's GameObject, as the engine would, and runs the player loop for the number of frames given
/// (300 by default), printing the machine's height once a second.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
        GameObject ground = new GameObject("Ground");
        ground.layer = PhysicsLayers.Ground;
        BoxCollider box = ground.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, -0.5f, 0f);
        box.size = new Vector3(100f, 1f, 100f);

        GameObject machine = new GameObject("HoverMachine");
        machine.transform.position = new Vector3(0f, 3f, 0f);
        machine.AddComponent<Rigidbody>().mass = 1000f;
        machine.AddComponent<HoverMachineImplementor>();
        machine.AddComponent<DigitalInputState>();
        for (int i = 0; i < 4; i++)
        {
            GameObject blade = new GameObject("HoverBlade");
            blade.transform.SetParent(machine.transform);
            blade.transform.localPosition = new Vector3(i < 2 ? -1f : 1f, 0f, i % 2 == 0 ? -1.5f : 1.5f);
            blade.AddComponent<HoverBladeImplementor>().maxCarryMass = 200f;
        }
        new GameObject("Main").AddComponent<global::Main>();

        for (int frame = 1; frame <= frames; frame++)
        {
            PlayerLoop.RunFrame();
            if (frame % 50 == 0)
            {
                Console.WriteLine("t=" + frame / 50 + "s height=" + machine.transform.position.y.ToString("0.000"));
            }
        }
        Console.WriteLine("Ran " + frames + " frames.");
        return 0;
    }
}
