/*
 * Node with id holding a target's player id component.
 */
using Svelto.ECS;

internal sealed class PlayerTargetNode : NodeWithID
{
    public IPlayerTargetGameObjectComponent playerTargetGameObjectComponent;
}
