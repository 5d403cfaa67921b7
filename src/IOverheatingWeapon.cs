/// <summary>
/// Weapon contract with one boolean method; WeaponImplementor answers it with its overheats field.
/// </summary>
internal interface IOverheatingWeapon
{
	bool __n9a6e45017cb77d38317c45f0();
}
