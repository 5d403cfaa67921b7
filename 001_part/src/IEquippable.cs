/// <summary>
/// Equipment state holding a target GameObject, a count, a level and a WeaponRaycast, each read and
/// written through its own getter and setter.
/// </summary>
internal interface IEquippable
{
	UnityEngine.GameObject GetTargetObject();
	void SetTargetObject(UnityEngine.GameObject target);
	int GetCount();
	void SetCount(int count);
	int GetLevel();
	void SetLevel(int level);
	WeaponRaycast GetRaycast();
	void SetRaycast(WeaponRaycast raycast);
}
