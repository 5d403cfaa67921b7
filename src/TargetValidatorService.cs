/*
 * Keeps a two-way map between target ids and weapon ids. Both lookups return -1 for an unknown id,
 * and none of the three queries uses its type argument.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;

internal sealed class TargetValidatorService
{
    private readonly Dictionary<int, int> _weaponIdByTargetId = new Dictionary<int, int>();
    private readonly Dictionary<int, int> _targetIdByWeaponId = new Dictionary<int, int>();

    /// <summary>
    /// Registering again overwrites the two entries it writes, but the old partner's reverse entry
    /// stays: registering 1→5 and then 1→6 leaves weapon 5 still mapped to target 1.
    /// </summary>
    public void Register(int targetId, int weaponId)
    {
        _weaponIdByTargetId[targetId] = weaponId;
        _targetIdByWeaponId[weaponId] = targetId;
    }

    public int abgo(TargetType type, int id)
    {
        int weaponId;
        return _weaponIdByTargetId.TryGetValue(id, out weaponId) ? weaponId : -1;
    }

    public int abgm(TargetType type, int id)
    {
        int targetId;
        return _targetIdByWeaponId.TryGetValue(id, out targetId) ? targetId : -1;
    }

    public bool abgj(TargetType type, int id)
    {
        return _targetIdByWeaponId.ContainsKey(id);
    }
}
