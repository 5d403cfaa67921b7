/// <summary>
/// Gets and sets a single float value.
/// </summary>
internal interface IFloatParameter
{
	float GetValue();

	void SetValue(float value);
}
