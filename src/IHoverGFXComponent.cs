/*
 * Hover graphics data: thrust and orientation transforms, a spin blade with its axis, two spin
 * factors, and writable spin rotation and thrust position.
 */
using UnityEngine;

namespace Simulation.Hardware.Movement.Hovers
{
    internal interface IHoverGFXComponent
    {
        Transform thrustTransform { get; }
        Transform orientation { get; }
        Vector3 previousThrustPost { get; set; }
        float minSpinVel { get; }
        float spinSpeedMult { get; }
        float currentSpinRotation { get; set; }
        Vector3 spinAxisV { get; }
        Transform spinBlade { get; }
    }
}
