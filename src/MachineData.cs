/// <summary>
/// Holds a machine's MachineModel, which is null until something assigns it.
/// </summary>
internal sealed class MachineData
{
    public MachineModel model;
}
