/// <summary>
/// Hands out a legacy Svelto dispatcher, typed on this interface and int, for change notifications.
/// </summary>
internal interface IDispatcherHolder
{
	Svelto.ECS.Legacy.Dispatcher<IDispatcherHolder, int> GetChangedDispatcher();
}
