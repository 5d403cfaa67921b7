/// <summary>
/// Holds one float ratio through a getter and setter.
/// </summary>
internal interface IRatioValue
{
	float GetRatio();
	void SetRatio(float ratio);
}
