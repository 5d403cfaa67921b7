/// <summary>
/// Holds a single writable wheel speed.
/// </summary>
internal interface IWheelSpeedData
{
	float wheelSpeed { get; set; }
}
