/*
 * Node giving an AI agent entity its bot id and healed-cubes bonus components.
 */
using Svelto.ECS;

namespace Simulation.SinglePlayer
{
    internal sealed class AIAgentDataComponentsNode : NodeWithID
    {
        public IAiBotIdComponent aiBotIdData;
        public IHealedCubesBonusComponent healedCubesBonusComponent;
    }
}
