/// <summary>
/// Read-only source of a single float acceleration value.
/// </summary>
internal interface IAcceleration
{
	float acceleration { get; }
}
