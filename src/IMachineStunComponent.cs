/*
 * Exposes one read-only flag telling whether a machine is stunned.
 */
namespace Simulation
{
    internal interface IMachineStunComponent
    {
        bool stunned { get; }
    }
}
