/// <summary>
/// Level tuning values for acceleration and maximum rate, both read-only.
/// </summary>
internal interface ILevelTuning
{
	float levelAcceleration { get; }
	float levelMaxRate { get; }
}
