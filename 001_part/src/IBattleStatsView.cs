/*
 * Damageable legacy component that lets callers add or remove BSMode listeners and set the stats
 * mode.
 */
using System;

internal interface IBattleStatsView : IDamageable, Svelto.ES.Legacy.IComponent
{
	void AddStatsListener(Action<BSMode> listener);

	void RemoveStatsListener(Action<BSMode> listener);

	void SetStatsMode(BSMode mode);
}
