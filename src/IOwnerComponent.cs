/*
 * Exposes one method telling whether the owner is the local player.
 */
namespace Simulation.Hardware.Movement.Hovers
{
    internal interface IOwnerComponent
    {
        bool IsLocalPlayer();
    }
}
