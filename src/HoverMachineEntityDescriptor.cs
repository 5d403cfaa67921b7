using Simulation.Hardware.Movement.Hovers;
using Svelto.ECS;

/// <summary>
/// A hover machine: built from its HoverMachineImplementor and DigitalInputState.
/// </summary>
internal sealed class HoverMachineEntityDescriptor : EntityDescriptor
{
    private static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<HoverSpawnNode>() };

    public HoverMachineEntityDescriptor(params object[] implementors) : base(_nodesToBuild, implementors)
    {
    }
}
