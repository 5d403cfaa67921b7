/// <summary>
/// Holds a wheel radius and an inverse circumference as separate writable floats.
/// </summary>
internal interface IWheelGeometry2
{
	float wheelRadius { get; set; }

	float inverseCircumference { get; set; }
}
