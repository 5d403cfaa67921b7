/// <summary>
/// Motor tuning with a speed factor and a top speed, each readable and writable.
/// </summary>
internal interface IMotorTuning
{
	float GetSpeedFactor();
	void SetSpeedFactor(float value);
	float GetTopSpeed();
	void SetTopSpeed(float value);
}
