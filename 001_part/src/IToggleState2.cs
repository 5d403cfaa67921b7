/// <summary>
/// Gets and sets a single enabled flag.
/// </summary>
internal interface IToggleState2
{
	bool IsEnabled();

	void SetEnabled(bool enabled);
}
