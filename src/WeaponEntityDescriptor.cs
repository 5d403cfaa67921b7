/*
 * Builds a weapon entity with a WeaponNode and a StunStatusNode, giving both the weapon and its
 * trigger state as implementors.
 */
using Svelto.ECS;

internal sealed class WeaponEntityDescriptor : EntityDescriptor
{
    public WeaponEntityDescriptor(WeaponImplementor weapon)
        : base(new INodeBuilder[] { new NodeBuilder<WeaponNode>(), new NodeBuilder<StunStatusNode>() }, weapon, weapon.triggerState)
    {
    }
}
