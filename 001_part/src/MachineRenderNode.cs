/*
 * Pairs a machine handle with its looping audio view.
 */
using Svelto.ECS;

internal sealed class MachineRenderNode : NodeWithID
{
    public MachineHandle machineHandle;
    public ILoopAudio machineView;
}
