/// <summary>
/// Suspension settings for stiffness, damping, travel and rest length, each a float with its own
/// getter and setter.
/// </summary>
internal interface ISuspensionTuning
{
	float GetStiffness();
	void SetStiffness(float value);
	float GetDamping();
	void SetDamping(float value);
	float GetTravel();
	void SetTravel(float value);
	float GetRestLength();
	void SetRestLength(float value);
}
