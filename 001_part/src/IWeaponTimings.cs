/*
 * Holds a weapon's delay between shots and its per-group fire periods. A timingsLoaded dispatcher
 * carries an ItemDescriptor.
 */
using Svelto.ECS.Legacy;

internal interface IWeaponTimings
{
	float delayBetweenShots { get; set; }

	float[] groupFirePeriod { get; set; }

	Dispatcher<IWeaponTimings, ItemDescriptor> timingsLoaded { get; }
}
