/*
 * Receives wheel collider data and a call signalling that the wheel collider was activated.
 */
using Simulation;

internal interface IWheelColliderListener
{
	void SetWheelColliderInfo(WheelColliderData data);

	void WheelColliderActivated();
}
