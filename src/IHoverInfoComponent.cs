/*
 * Hover ground data: force point, starting height, writable distance, ground scalar and last
 * position; the raycast hit is write-only.
 */
using UnityEngine;

namespace Simulation.Hardware.Movement.Hovers
{
    internal interface IHoverInfoComponent
    {
        Transform forcePointTransform { get; }
        float initialYPos { get; }
        float distanceToGround { get; set; }
        RaycastHit raycastHit { set; }
        float validGroundScalar { get; set; }
        Vector3 lastPos { get; set; }
    }
}
