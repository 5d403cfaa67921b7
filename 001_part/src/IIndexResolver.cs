/// <summary>
/// Resolves an index, or an index with a sub-index to a typed value, and binds either through
/// success and ServiceBehaviour error callbacks or through a coroutine.
/// </summary>
internal interface IIndexResolver
{
	int ResolveIndex(int index);
	T Resolve<T>(int index, int subIndex);
	void Bind(System.Action onBound, System.Action<Svelto.ServiceLayer.ServiceBehaviour> onError);
	System.Collections.IEnumerator BindRoutine();
}
