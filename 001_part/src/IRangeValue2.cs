/// <summary>
/// Gets and sets a single float value.
/// </summary>
internal interface IRangeValue2
{
	float GetValue();

	void SetValue(float value);
}
