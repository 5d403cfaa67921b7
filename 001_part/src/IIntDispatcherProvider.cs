/// <summary>
/// Supplies a legacy Svelto dispatcher that carries int values.
/// </summary>
internal interface IIntDispatcherProvider
{
	Svelto.ECS.Legacy.Dispatcher<int> GetIntChanged();
}
