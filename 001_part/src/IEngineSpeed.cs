/// <summary>
/// Holds an engine rpm value that can be both read and written.
/// </summary>
internal interface IEngineSpeed
{
	float rpm { get; set; }
}
