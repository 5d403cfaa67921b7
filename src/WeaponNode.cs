/*
 * ECS node that pairs an entity ID with an overheating weapon and its trigger state.
 */
using Svelto.ECS;

internal sealed class WeaponNode : NodeWithID
{
    public IOverheatingWeapon abtd;
    public WeaponTriggerState abtc;
}
