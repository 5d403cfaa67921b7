/*
 * Provides a hit prefab, a second prefab_E, a name, and two hit audio event strings.
 */
using UnityEngine;

internal interface IHitAudioPrefab
{
	GameObject GetPrefab();

	GameObject prefab_E { get; }

	string GetName();

	string audioEventHitMe { get; }

	string audioEventEnemyHitOther { get; }
}
