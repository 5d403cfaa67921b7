/*
 * Provides a local position and a target position as Vector3 values.
 */
using UnityEngine;

internal interface IVectorSource
{
	Vector3 GetLocalPosition();

	Vector3 GetTargetPosition();
}
