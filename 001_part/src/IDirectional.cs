/// <summary>
/// Exposes a direction vector and, through a method, a float magnitude.
/// </summary>
internal interface IDirectional
{
	float GetMagnitude();
	UnityEngine.Vector3 direction { get; }
}
