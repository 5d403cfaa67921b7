/// <summary>
/// Holds a WeaponRaycast reference through a getter and setter.
/// </summary>
internal interface IRaycastHolder
{
	WeaponRaycast GetRaycast();
	void SetRaycast(WeaponRaycast raycast);
}
