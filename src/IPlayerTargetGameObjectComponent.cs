/// <summary>
/// Exposes one read-only integer player id for a target.
/// </summary>
internal interface IPlayerTargetGameObjectComponent
{
	int playerId { get; }
}
