/*
 * Describes an AI agent entity: one AIAgentDataComponentsNode each, built from the implementors
 * passed to the constructor.
 */
using Simulation.SinglePlayer;
using Svelto.ECS;

internal sealed class AIAgentEntityDescriptor : EntityDescriptor
{
    private static readonly INodeBuilder[] NodesToBuild = new INodeBuilder[]
    {
        new NodeBuilder<AIAgentDataComponentsNode>()
    };

    public AIAgentEntityDescriptor(params object[] implementors) : base(NodesToBuild, implementors)
    {
    }
}
