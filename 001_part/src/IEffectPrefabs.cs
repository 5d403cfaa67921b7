/// <summary>
/// Supplies three effect prefabs, one each for the local player, allies and enemies.
/// </summary>
internal interface IEffectPrefabs
{
	UnityEngine.GameObject LocalPlayerEffectPrefab { get; }
	UnityEngine.GameObject AllyEffectPrefab { get; }
	UnityEngine.GameObject EnemyEffectPrefab { get; }
}
