/*
 * Replaces the model of the stored machine with the injected ID with a newly built MachineModel;
 * Inject runs before Execute.
 */
using Svelto.ServiceLayer;

internal sealed class SetMachineModelRequest : CommandBase, IServiceRequest<uint>, IServiceRequest
{
    private uint _machineId;

    public void Inject(uint machineId)
    {
        _machineId = machineId;
    }

    public void Execute()
    {
        MachineData machine = MachineStore.machines[_machineId];
        machine.model = new MachineModel();
    }
}
