/*
 * Node grouping a hover's info and carry components with an integer group id.
 */
using Svelto.ECS;

namespace Simulation.Hardware.Movement.Hovers
{
    internal struct HoverNode : INode
    {
        public int groupID;
        public IHoverInfoComponent hover;
        public ICarryComponent carryComponent;
    }
}
