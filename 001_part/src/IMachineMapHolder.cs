/// <summary>
/// Holds a readable and writable machineMap of type ael.
/// </summary>
internal interface IMachineMapHolder
{
	ael machineMap { get; set; }
}
