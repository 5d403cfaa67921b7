/*
 * Single weapon-reset event carrying an int id; raising it with no subscribers does nothing.
 */
using System;

internal sealed class WeaponEventBus
{
    private Action<int> _weaponReset;

    public void amko(Action<int> listener)
    {
        _weaponReset += listener;
    }

    public void amkp(Action<int> listener)
    {
        _weaponReset -= listener;
    }

    public void RaiseWeaponReset(int id)
    {
        _weaponReset?.Invoke(id);
    }
}
