using Simulation;
using Simulation.Hardware;
using Simulation.Hardware.Movement.Hovers;
using UnityEngine;

/// <summary>
/// The hover machine's own components: it sits beside the machine's Rigidbody.
/// </summary>
internal sealed class HoverMachineImplementor : MonoBehaviour, IOwnerComponent, IMachineFunctionalComponent, IMachineStunComponent, IRigidbodyComponent
{
    public bool localPlayer;

    public bool functionalsEnabled { get; set; } = true;

    public bool stunned { get; set; }

    public Rigidbody rb
    {
        get { return GetComponent<Rigidbody>(); }
    }

    public bool IsLocalPlayer()
    {
        return localPlayer;
    }
}
