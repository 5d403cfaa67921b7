/// <summary>
/// Enabled flag with getter and setter, plus two legacy dispatchers typed on this interface for
/// enabled and disabled changes.
/// </summary>
internal interface IEventedToggle
{
	bool GetEnabled();
	void SetEnabled(bool enabled);
	Svelto.ECS.Legacy.Dispatcher<IEventedToggle, int> GetEnabledChanged();
	Svelto.ECS.Legacy.Dispatcher<IEventedToggle, int> GetDisabledChanged();
}
