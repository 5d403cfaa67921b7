/*
 * Exposes one read-only integer player id.
 */
namespace Simulation.SinglePlayer
{
    internal interface IAiBotIdComponent
    {
        int playerId { get; }
    }
}
