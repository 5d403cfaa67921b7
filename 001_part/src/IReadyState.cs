/// <summary>
/// Answers whether the implementing object is ready.
/// </summary>
internal interface IReadyState
{
	bool IsReady();
}
