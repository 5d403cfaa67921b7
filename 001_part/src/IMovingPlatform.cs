/// <summary>
/// Moving platform data: a Rigidbody with its active and inactive positions, all readable and
/// writable.
/// </summary>
internal interface IMovingPlatform
{
	UnityEngine.Rigidbody Body { get; set; }
	UnityEngine.Vector3 activePosition { get; set; }
	UnityEngine.Vector3 inactivePosition { get; set; }
}
