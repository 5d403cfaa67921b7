/*
 * Twenty-five sealed node types, each deriving from NodeWithID and adding no members, so they
 * differ only by type. Any data they carry comes from NodeWithID.
 */
using Svelto.ECS;

internal sealed class ActuatorNode : NodeWithID
{
}

internal sealed class AudioNode : NodeWithID
{
}

internal sealed class CameraNode : NodeWithID
{
}

internal sealed class ConstructionNode : NodeWithID
{
}

internal sealed class ControlNode : NodeWithID
{
}

internal sealed class CubeNode : NodeWithID
{
}

internal sealed class EnemyNode : NodeWithID
{
}

internal sealed class FactoryNode : NodeWithID
{
}

internal sealed class GraphicsNode : NodeWithID
{
}

internal sealed class InputNode : NodeWithID
{
}

internal sealed class LevelNode : NodeWithID
{
}

internal sealed class NetworkNode : NodeWithID
{
}

internal sealed class PhysicsNode : NodeWithID
{
}

internal sealed class PickupNode : NodeWithID
{
}

internal sealed class PlayerNode : NodeWithID
{
}

internal sealed class ProjectileNode : NodeWithID
{
}

internal sealed class ResourceNode : NodeWithID
{
}

internal sealed class ScoreNode : NodeWithID
{
}

internal sealed class SensorNode : NodeWithID
{
}

internal sealed class ShipNode : NodeWithID
{
}

internal sealed class SpawnNode : NodeWithID
{
}

internal sealed class StateNode : NodeWithID
{
}

internal sealed class TerrainNode : NodeWithID
{
}

internal sealed class TimerNode : NodeWithID
{
}

internal sealed class WorldNode : NodeWithID
{
}
