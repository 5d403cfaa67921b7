/// <summary>
/// Shield geometry: a position, enter-range, capsule and sphere colliders, and a switch for the
/// machine block collider.
/// </summary>
internal interface IShieldColliders
{
	UnityEngine.Vector3 position { get; }
	ShieldCollider enterRangeShieldCollider { get; }
	ShieldCollider shieldCapsuleCollider { get; }
	ShieldCollider[] shieldSphereColliders { get; }
	void EnableMachineBlockCollider(bool enable);
}
