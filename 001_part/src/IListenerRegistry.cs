/// <summary>
/// Disposable registry holding add/remove pairs for start and stop listeners and typed listeners
/// registered with a callback and an exception handler. The three RegisterListener overloads differ
/// by payload: none, a single event value, or a pair of values, each constrained to the matching
/// listener interface. IsRegistered reports registration state, while Unregister and Clear are
/// separate teardown calls.
/// </summary>
internal interface IListenerRegistry : 
	System.IDisposable
{
	void AddStartListener(System.Action listener);
	void RemoveStartListener(System.Action listener);
	void AddStopListener(System.Action listener);
	void RemoveStopListener(System.Action listener);
	bool IsRegistered();
	void RegisterListener<TListener>(System.Action callback, System.Action<System.Exception> onError)
		where TListener : IListenerBase;
	void RegisterListener<TListener, TEventData>(System.Action<TEventData> callback, System.Action<System.Exception> onError) 
		where TListener : IEventListener<TEventData>;
	void RegisterListener<TListener, TData1, TData2>(System.Action<TData1, TData2> callback, System.Action<System.Exception> onError)
		where TListener : IPairListener<TData1, TData2>;
	void Unregister();
	void Clear();
}
