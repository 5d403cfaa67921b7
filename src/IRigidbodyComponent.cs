/*
 * Exposes a Rigidbody; HoverMachineImplementor looks it up on its own GameObject on every read.
 */
using UnityEngine;

namespace Simulation.Hardware.Movement.Hovers
{
    internal interface IRigidbodyComponent
    {
        Rigidbody rb { get; }
    }
}
