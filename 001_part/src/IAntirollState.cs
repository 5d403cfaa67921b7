/// <summary>
/// Exposes a read-only anti-roll force plus a writable flag recording whether that force was
/// applied.
/// </summary>
internal interface IAntirollState
{
	float antirollForce { get; }
	bool antiRollForceApplied { get; set; }
}
