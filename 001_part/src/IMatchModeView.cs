/*
 * Damageable legacy component that manages MMode listeners and sets the match mode.
 */
using System;

internal interface IMatchModeView : IDamageable, Svelto.ES.Legacy.IComponent
{
	void AddModeListener(Action<MMode> listener);

	void RemoveModeListener(Action<MMode> listener);

	void SetMode(MMode mode);
}
