/*
 * Tracks the current and previous world switch mode and whether a switch is in progress.
 * SwitchWorld records the new mode and calls the registered listeners with it. It then starts a
 * coroutine on TaskRunner that yields the single ParallelTaskCollection handed out by
 * GetTaskCollection, and clears the switching flag once that collection finishes.
 */
using System;
using System.Collections;
using Svelto.Tasks;

internal sealed class WorldSwitching : IWorldSwitchEvents
{
    private readonly ParallelTaskCollection _tasks = new ParallelTaskCollection();
    private Action<WorldSwitchMode> _listeners;
    private WorldSwitchMode _currentMode;
    private WorldSwitchMode _previousMode;
    private bool _switching;

    public void AddModeListener(Action<WorldSwitchMode> listener)
    {
        _listeners += listener;
    }

    public void RemoveModeListener(Action<WorldSwitchMode> listener)
    {
        _listeners -= listener;
    }

    public ParallelTaskCollection GetTaskCollection()
    {
        return _tasks;
    }

    public WorldSwitchMode GetCurrentMode()
    {
        return _currentMode;
    }

    public WorldSwitchMode GetPreviousMode()
    {
        return _previousMode;
    }

    public WorldSwitchMode GetDefaultMode()
    {
        return default(WorldSwitchMode);
    }

    public bool IsSwitching()
    {
        return _switching;
    }

    public bool CanSwitch()
    {
        return !_switching;
    }

    /// <summary>
    /// Notifies the listeners, which queue their tasks, then runs the task collection from the next frame on.
    /// </summary>
    public void SwitchWorld(WorldSwitchMode mode)
    {
        _switching = true;
        // Both modes are set before the listeners run, so a listener already sees the new mode
        // from GetCurrentMode and the old one from GetPreviousMode.
        _previousMode = _currentMode;
        _currentMode = mode;
        if (_listeners != null)
        {
            _listeners(mode);
        }
        TaskRunner.Instance.Run(RunTasks());
    }

    private IEnumerator RunTasks()
    {
        yield return _tasks;
        // Runs only after the yielded collection has completed, so IsSwitching and CanSwitch
        // report a switch in progress for its whole length.
        _switching = false;
    }
}
