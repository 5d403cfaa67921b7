/// <summary>
/// Registers a handler that receives a Type and a callback taking a PlayMaker data request.
/// </summary>
internal interface IPlayMakerBridge
{
	void RegisterDataRequest(System.Action<System.Type, System.Action<PlayMaker.IPlayMakerDataRequest>> handler);
}
