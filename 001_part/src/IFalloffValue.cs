/// <summary>
/// Holds a single float falloff value through a getter and setter.
/// </summary>
internal interface IFalloffValue
{
	float GetFalloff();
	void SetFalloff(float value);
}
