/*
 * Gets and sets an offset stored as a Vector3.
 */
using UnityEngine;

internal interface IPositionHolder
{
	Vector3 GetOffset();

	void SetOffset(Vector3 offset);
}
