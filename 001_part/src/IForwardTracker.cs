/*
 * Stores a readable and writable previous forward direction as a Vector3.
 */
using UnityEngine;

internal interface IForwardTracker
{
	Vector3 previousForward { get; set; }
}
