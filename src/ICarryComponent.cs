/*
 * Exposes one read-only float, a hover's maximum carry mass.
 */
namespace Simulation.Hardware.Movement.Hovers
{
    internal interface ICarryComponent
    {
        float maxCarryMass { get; }
    }
}
