/// <summary>
/// Holds one float multiplier through a getter and setter.
/// </summary>
internal interface IMultiplierValue
{
	float GetMultiplier();
	void SetMultiplier(float value);
}
