/*
 * Returns a prefab GameObject together with its name string.
 */
using UnityEngine;

internal interface IPrefabReference
{
	GameObject GetPrefab();

	string GetName();
}
