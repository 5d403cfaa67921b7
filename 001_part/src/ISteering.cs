/// <summary>
/// Holds a single readable and writable float steering angle.
/// </summary>
internal interface ISteering
{
	float steeringAngle { get; set; }
}
