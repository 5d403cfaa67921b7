/// <summary>
/// Readable and writable power and radius, plus a duration that can only be read.
/// </summary>
internal interface IFloatProperties
{
	float GetPower();

	void SetPower(float power);

	float GetRadius();

	void SetRadius(float radius);

	float GetDuration();
}
