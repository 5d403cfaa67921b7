/*
 * Supplies a prefab GameObject together with a name string.
 */
using UnityEngine;

internal interface IPrefabSource
{
	GameObject GetPrefab();

	string GetName();
}
