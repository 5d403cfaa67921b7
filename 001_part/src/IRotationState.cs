/// <summary>
/// Readable and writable current rotation as a Quaternion.
/// </summary>
internal interface IRotationState
{
	UnityEngine.Quaternion currentRotation { get; set; }
}
