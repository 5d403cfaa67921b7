/// <summary>
/// Regeneration settings: an integer priority plus float regen rate, stiffness and recovery time,
/// each with its own getter and setter.
/// </summary>
internal interface IRegenParams
{
	int GetPriority();
	void SetPriority(int priority);
	float GetRegenRate();
	void SetRegenRate(float value);
	float GetStiffness();
	void SetStiffness(float value);
	float GetRecoveryTime();
	void SetRecoveryTime(float value);
}
