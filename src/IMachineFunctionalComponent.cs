/*
 * Exposes one read-only flag telling whether a machine's functionals are enabled.
 */
namespace Simulation.Hardware
{
    internal interface IMachineFunctionalComponent
    {
        bool functionalsEnabled { get; }
    }
}
