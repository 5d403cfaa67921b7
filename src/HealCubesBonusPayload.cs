/*
 * Snapshot of heals per player: the constructor copies each inner dictionary, so later changes to
 * the source never reach the payload; a null source throws.
 */
using System.Collections.Generic;

internal sealed class HealCubesBonusPayload
{
    public readonly Dictionary<int, Dictionary<uint, uint>> healsByPlayer = new Dictionary<int, Dictionary<uint, uint>>();

    public HealCubesBonusPayload(Dictionary<int, Dictionary<uint, uint>> healsByPlayer)
    {
        foreach (KeyValuePair<int, Dictionary<uint, uint>> player in healsByPlayer)
        {
            this.healsByPlayer.Add(player.Key, new Dictionary<uint, uint>(player.Value));
        }
    }
}
