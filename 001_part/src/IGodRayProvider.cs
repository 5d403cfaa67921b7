/*
 * Exposes an array of god ray game objects.
 */
using UnityEngine;

internal interface IGodRayProvider
{
	GameObject[] godRays { get; }
}
