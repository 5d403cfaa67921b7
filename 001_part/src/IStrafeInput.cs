/// <summary>
/// Supplies a read-only strafe acceleration value.
/// </summary>
internal interface IStrafeInput
{
	float strafeAcceleration { get; }
}
