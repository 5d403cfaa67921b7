/*
 * Node with id that bundles a hover machine's owner, input state, functional, stun and rigidbody
 * components; HoverMachineEntityDescriptor builds it.
 */
using Svelto.ECS;

namespace Simulation.Hardware.Movement.Hovers
{
    internal sealed class HoverSpawnNode : NodeWithID
    {
        public IOwnerComponent ownerComponent;
        public DigitalInputState inputState;
        public IMachineFunctionalComponent functionalComponent;
        public IMachineStunComponent stunComponent;
        public IRigidbodyComponent rigidbodyComponent;
    }
}
