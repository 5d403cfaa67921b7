/// <summary>
/// Activatable, damageable component that takes listeners receiving HitInfo for activation and for
/// deactivation.
/// </summary>
internal interface IAbilityComponent : 
	IActivatable,
	IDamageable,
	Svelto.ES.Legacy.IComponent
{
	void OnActivated(System.Action<HitInfo> listener);
	void OnDeactivated(System.Action<HitInfo> listener);
}
