/// <summary>
/// World switch state: add/remove pair for mode listeners, a parallel task collection, current,
/// previous and default modes, and whether switching is underway or possible.
/// </summary>
internal interface IWorldSwitchEvents
{
	void AddModeListener(System.Action<WorldSwitchMode> listener);
	void RemoveModeListener(System.Action<WorldSwitchMode> listener);
	Svelto.Tasks.ParallelTaskCollection GetTaskCollection();
	WorldSwitchMode GetCurrentMode();
	WorldSwitchMode GetPreviousMode();
	WorldSwitchMode GetDefaultMode();
	bool IsSwitching();
	bool CanSwitch();
}
