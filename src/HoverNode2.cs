/*
 * Node pairing a hover's range and graphics components under an integer group id.
 */
using Svelto.ECS;

namespace Simulation.Hardware.Movement.Hovers
{
    internal struct HoverNode2 : INode
    {
        public int groupID;
        public IHoverRangeComponent hoverRangeComponent;
        public IHoverGFXComponent hoverGfxComponent;
    }
}
