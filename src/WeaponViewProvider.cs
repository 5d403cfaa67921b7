/*
 * Maps weapon IDs to GameObjects; Register replaces any earlier entry, and agxe throws
 * KeyNotFoundException for an unregistered id.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using UnityEngine;

internal sealed class WeaponViewProvider
{
    private readonly Dictionary<int, GameObject> _weapons = new Dictionary<int, GameObject>();

    public void Register(int weaponId, GameObject weapon)
    {
        _weapons[weaponId] = weapon;
    }

    public GameObject agxe(TargetType type, int id)
    {
        return _weapons[id];
    }
}
