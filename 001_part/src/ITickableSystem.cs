/// <summary>
/// Legacy tickable that takes a list of index resolvers and offers Tick and ResetTickables calls.
/// </summary>
internal interface ITickableSystem : 
	Svelto.Ticker.Legacy.ITickable,
	Svelto.Ticker.Legacy.ITickableBase
{
	void SetResolvers(System.Collections.Generic.List<IIndexResolver> resolvers);
	void Tick();
	void ResetTickables();
}
