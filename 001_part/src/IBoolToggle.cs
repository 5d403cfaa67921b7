/// <summary>
/// Pairs a visibility query with a separate enabled-state setter.
/// </summary>
internal interface IBoolToggle
{
	bool IsVisible();

	void SetEnabled(bool enabled);
}
