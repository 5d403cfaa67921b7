/*
 * Node with id holding a machine stun component; WeaponEntityDescriptor builds one for each
 * weapon.
 */
using Simulation;
using Svelto.ECS;

internal sealed class StunStatusNode : NodeWithID
{
    public IMachineStunComponent ijr;
}
