/*
 * Read-only map from an int key to a uint-to-uint dictionary.
 */
using System.Collections.Generic;

namespace Simulation.SinglePlayer
{
    internal interface IHealedCubesBonusComponent
    {
        Dictionary<int, Dictionary<uint, uint>> cachedDestroyedCubes { get; }
    }
}
