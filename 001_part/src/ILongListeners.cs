/// <summary>
/// Add/remove pairs for tick and timeout listeners, each listener receiving a long value.
/// </summary>
internal interface ILongListeners
{
	void AddTickListener(System.Action<long> listener);
	void RemoveTickListener(System.Action<long> listener);
	void AddTimeoutListener(System.Action<long> listener);
	void RemoveTimeoutListener(System.Action<long> listener);
}
