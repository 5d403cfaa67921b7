/// <summary>
/// Shield activity flag with unsigned start and end ticks.
/// </summary>
internal struct ShieldTimings
{
	public bool IsActive;
	public uint StartTick;
	public uint EndTick;
}
