/// <summary>
/// Read-only flag reporting whether something is enabled.
/// </summary>
internal interface IEnabledState
{
	bool isEnabled { get; }
}
