/*
 * Supplies a position as a Unity Vector3 and a rotation as a Quaternion.
 */
using UnityEngine;

internal interface IPoseProvider
{
	Vector3 GetPosition();

	Quaternion GetRotation();
}
