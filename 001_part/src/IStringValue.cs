/// <summary>
/// Holds a single string value through a getter and setter.
/// </summary>
internal interface IStringValue
{
	string GetValue();
	void SetValue(string value);
}
