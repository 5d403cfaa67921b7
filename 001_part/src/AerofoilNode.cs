/*
 * Groups the aerofoil, stun, body, effects and health members that engines read together for one
 * entity.
 */
using Simulation;
using Simulation.Hardware.Movement.Aerofoil;
using Svelto.ECS;

internal sealed class AerofoilNode : NodeWithID
{
    public IAerofoilComponent aerofoilComponent;
    public IMachineStunComponent stunComponent;
    public MachineBody machineBody;
    public MachineEffects machineEffects;
    public MachineHealth machineHealth;
}
