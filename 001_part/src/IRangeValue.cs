/// <summary>
/// Holds one float range value through a setter and getter.
/// </summary>
internal interface IRangeValue
{
	void SetRange(float range);
	float GetRange();
}
