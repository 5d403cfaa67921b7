/// <summary>
/// Readable and writable full suspension distance and wheel forward offset.
/// </summary>
internal interface IWheelGeometry
{
	float fullSuspensionDistance { get; set; }
	float wheelForwardOffset { get; set; }
}
