/*
 * Declares the node set built for a machine entity: 25 node builders, one per node type, passed to
 * the base class with the implementors given at construction.
 */
using Svelto.ECS;

internal sealed class MachineEntityDescriptor : EntityDescriptor
{
    /// <summary>
    /// Static, so every descriptor instance shares this single builder array.
    /// </summary>
    private static readonly INodeBuilder[] NodesToBuild = new INodeBuilder[]
    {
        new NodeBuilder<CubeNode>(),
        new NodeBuilder<PlayerNode>(),
        new NodeBuilder<WorldNode>(),
        new NodeBuilder<ProjectileNode>(),
        new NodeBuilder<EnemyNode>(),
        new NodeBuilder<ResourceNode>(),
        new NodeBuilder<ShipNode>(),
        new NodeBuilder<TerrainNode>(),
        new NodeBuilder<SpawnNode>(),
        new NodeBuilder<FactoryNode>(),
        new NodeBuilder<PickupNode>(),
        new NodeBuilder<ConstructionNode>(),
        new NodeBuilder<ControlNode>(),
        new NodeBuilder<SensorNode>(),
        new NodeBuilder<ActuatorNode>(),
        new NodeBuilder<CameraNode>(),
        new NodeBuilder<InputNode>(),
        new NodeBuilder<AudioNode>(),
        new NodeBuilder<ScoreNode>(),
        new NodeBuilder<TimerNode>(),
        new NodeBuilder<LevelNode>(),
        new NodeBuilder<GraphicsNode>(),
        new NodeBuilder<PhysicsNode>(),
        new NodeBuilder<NetworkNode>(),
        new NodeBuilder<StateNode>()
    };

    /// <summary>
    /// Implementors are passed to the base class as given.
    /// </summary>
    public MachineEntityDescriptor(params object[] implementors) : base(NodesToBuild, implementors)
    {
    }
}
