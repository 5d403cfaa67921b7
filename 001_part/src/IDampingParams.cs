/// <summary>
/// Damping settings with a readable and writable rate, write-only drag and ceiling values, and a
/// reset call.
/// </summary>
internal interface IDampingParams
{
	float GetRate();
	void SetRate(float value);
	void SetDrag(float value);
	void SetCeiling(float value);
	void ResetDamping();
}
