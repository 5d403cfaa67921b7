/// <summary>
/// Loading contract given as an enumerator for stepping as a coroutine, taking a callback that
/// receives a LoadResult.
/// </summary>
internal interface IAsyncLoader
{
	System.Collections.IEnumerator LoadRoutine(System.Action<LoadResult> onLoaded);
}
