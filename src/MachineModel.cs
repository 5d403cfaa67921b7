/// <summary>
/// Model type with no members; MachineData keeps one.
/// </summary>
internal sealed class MachineModel
{
}
