/// <summary>
/// Returns a position as a Vector3.
/// </summary>
internal interface IPositionSource
{
	UnityEngine.Vector3 GetPosition();
}
