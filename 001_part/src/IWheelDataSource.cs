/// <summary>
/// Read-only array of wheel collider data.
/// </summary>
internal interface IWheelDataSource
{
	Simulation.WheelColliderData[] wheelData { get; }
}
