using Simulation.Hardware.Movement.Hovers;
using UnityEngine;

/// <summary>
/// One hover blade, a child of the machine: its force point and thrust point are its own transform;
/// Awake makes the thruster that tilts (orientation) and the blade that spins inside it.
/// </summary>
internal sealed class HoverBladeImplementor : MonoBehaviour, IHoverInfoComponent, ICarryComponent, IHoverRangeComponent, IHoverGFXComponent
{
    public float maxCarryMass { get; set; }

    public Transform forcePointTransform
    {
        get { return transform; }
    }

    public float initialYPos
    {
        get { return transform.localPosition.y; }
    }

    public float distanceToGround { get; set; }

    public RaycastHit raycastHit { get; set; }

    public float validGroundScalar { get; set; }

    public Vector3 lastPos { get; set; }

    /// <summary>
    /// A blade is in range while HoverEngine finds ground within its reach.
    /// </summary>
    public bool inRange
    {
        get { return validGroundScalar > 0; }
    }

    public Transform thrustTransform
    {
        get { return transform; }
    }

    public Transform orientation { get; private set; }

    public Vector3 previousThrustPost { get; set; }

    public float minSpinVel { get; } = 360f;

    public float spinSpeedMult { get; } = 1f;

    public float currentSpinRotation { get; set; }

    public Vector3 spinAxisV { get; } = Vector3.up;

    public Transform spinBlade { get; private set; }

    private void Awake()
    {
        orientation = Child(transform);
        spinBlade = Child(orientation);
    }

    private static Transform Child(Transform parent)
    {
        Transform child = new GameObject(parent.name).transform;
        child.SetParent(parent);
        child.localPosition = Vector3.zero;
        return child;
    }
}
