/*
 * Exposes one read-only flag telling whether a hover is in range.
 */
namespace Simulation.Hardware.Movement.Hovers
{
    internal interface IHoverRangeComponent
    {
        bool inRange { get; }
    }
}
