/*
 * Target types; Player is the only member.
 */
namespace Simulation.Hardware.Weapons
{
    internal enum TargetType
    {
        Player
    }
}
