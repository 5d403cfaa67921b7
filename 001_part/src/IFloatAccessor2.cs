/// <summary>
/// Reads and writes a single acceleration value as a float.
/// </summary>
internal interface IFloatAccessor2
{
	float GetAcceleration();

	void SetAcceleration(float acceleration);
}
