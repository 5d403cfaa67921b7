/// <summary>
/// Read-only integer level.
/// </summary>
internal interface ILevelHolder
{
	int level { get; }
}
