/// <summary>
/// Timer with start and stop, progress and completion queries, and add/remove listener pairs for
/// started, finished, paused and resumed events.
/// </summary>
internal interface ITimerEvents
{
    float GetProgress();
    bool IsComplete();
    void Start();
	void Stop();
	void AddOnStarted(System.Action listener);
	void RemoveOnStarted(System.Action listener);
	void AddOnFinished(System.Action listener);
	void RemoveOnFinished(System.Action listener);
	void AddOnPaused(System.Action listener);
	void RemoveOnPaused(System.Action listener);
	void AddOnResumed(System.Action listener);
	void RemoveOnResumed(System.Action listener);
}
