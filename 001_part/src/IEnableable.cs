/// <summary>
/// Turns an object on or off through one boolean setter.
/// </summary>
internal interface IEnableable
{
	void SetEnabled(bool enabled);
}
