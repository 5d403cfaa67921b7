/*
 * Network event codes for a connection test, a heal bonus request, a self-heal and a player
 * attack.
 */
namespace RCNetwork.Events
{
    internal enum NetworkEvent
    {
        TestConnection,
        HealCubesBonusRequest,
        HealSelf,
        PlayerAttack
    }
}
