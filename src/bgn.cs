/*
 * Pairs a heal cache, keyed by player id and then by cube type id to a count, with a countdown
 * timer that dpf reads and writes directly.
 */
using System.Collections.Generic;

internal sealed class bgn
{
    private readonly Dictionary<int, Dictionary<uint, uint>> _cachedHeals;
    internal float timer;

    public bgn(Dictionary<int, Dictionary<uint, uint>> cachedHeals, float timer)
    {
        _cachedHeals = cachedHeals;
        this.timer = timer;
    }

    public Dictionary<int, Dictionary<uint, uint>> unc()
    {
        return _cachedHeals;
    }

    public float une()
    {
        return timer;
    }
}
