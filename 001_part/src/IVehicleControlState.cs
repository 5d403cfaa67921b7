/// <summary>
/// Reports speed and grounded state, and gets and sets a braking flag.
/// </summary>
internal interface IVehicleControlState
{
	float GetSpeed();

	bool IsGrounded();

	bool IsBraking();

	void SetBraking(bool braking);
}
