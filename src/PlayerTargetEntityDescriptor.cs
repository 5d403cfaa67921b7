/*
 * Builds a PlayerTargetNode from whatever implementors it is given; the node-builder array is
 * static and shared by every instance.
 */
using Svelto.ECS;

internal sealed class PlayerTargetEntityDescriptor : EntityDescriptor
{
    private static readonly INodeBuilder[] NodesToBuild = new INodeBuilder[]
    {
        new NodeBuilder<PlayerTargetNode>()
    };

    public PlayerTargetEntityDescriptor(params object[] implementors) : base(NodesToBuild, implementors)
    {
    }
}
