using Simulation.Hardware.Movement.Hovers;
using Svelto.ECS;

/// <summary>
/// A hover blade: built in the group of its machine's ID from its HoverBladeImplementor.
/// </summary>
internal sealed class HoverBladeEntityDescriptor : EntityDescriptor
{
    private static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<HoverNode>(), new NodeBuilder<HoverNode2>() };

    public HoverBladeEntityDescriptor(params object[] implementors) : base(_nodesToBuild, implementors)
    {
    }
}
