/// <summary>
/// Stores a spawn point array per spawn point type and returns one spawn point for a given type.
/// </summary>
internal interface ISpawnPointRegistry
{
	void SetSpawnPoints(SpawnPoints.SpawnPointsType type, SpawningPoint[] points);
	SpawningPoint GetSpawnPoint(SpawnPoints.SpawnPointsType type);
}
