using Simulation;
using UnityEngine;

/// <summary>
/// The weapon's implementor: its overheat check and its stun state, read by the weapon's nodes.
/// </summary>
internal sealed class WeaponImplementor : MonoBehaviour, IOverheatingWeapon, IMachineStunComponent
{
    public bool overheats = true;
    public readonly WeaponTriggerState triggerState = new WeaponTriggerState();

    public bool stunned { get; set; }

    public bool __n9a6e45017cb77d38317c45f0()
    {
        return overheats;
    }
}
