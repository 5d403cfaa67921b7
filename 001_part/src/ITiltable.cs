/// <summary>
/// Exposes the Transform used as the tilt pivot.
/// </summary>
internal interface ITiltable
{
	UnityEngine.Transform tiltPivot { get; }
}
