/// <summary>
/// Damageable component whose braking state is switched on or off through a single boolean setter.
/// </summary>
internal interface IBrakeComponent : 
	IDamageable,
	Svelto.ES.Legacy.IComponent
{
	void SetBrakeState(bool braking);
}
