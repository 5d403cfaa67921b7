/// <summary>
/// A locked flag plus mass, drag and friction, each of which can be read and written.
/// </summary>
internal interface IVehicleTuning
{
	bool IsLocked();

	void SetLocked(bool locked);

	float GetMass();

	void SetMass(float mass);

	float GetDrag();

	void SetDrag(float drag);

	float GetFriction();

	void SetFriction(float friction);
}
