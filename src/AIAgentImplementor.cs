/*
 * One MonoBehaviour supplies both AI agent components: a settable player id and a cached
 * destroyed-cubes map.
 */
using System.Collections.Generic;
using Simulation.SinglePlayer;
using UnityEngine;

internal sealed class AIAgentImplementor : MonoBehaviour, IAiBotIdComponent, IHealedCubesBonusComponent
{
    private readonly Dictionary<int, Dictionary<uint, uint>> _cachedDestroyedCubes = new Dictionary<int, Dictionary<uint, uint>>();

    public int playerId { get; set; }

    public Dictionary<int, Dictionary<uint, uint>> cachedDestroyedCubes
    {
        // Always the same readonly instance, so callers change its contents in place.
        get { return _cachedDestroyedCubes; }
    }
}
