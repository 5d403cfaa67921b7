/// <summary>
/// Float scalar with getter and setter, plus a separately readable default scalar.
/// </summary>
internal interface IScalarValue
{
	float GetScalar();
	void SetScalar(float value);
	float GetDefaultScalar();
}
