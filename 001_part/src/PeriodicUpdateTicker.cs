/*
 * Each tick calls the controller's __n734a6764ce5cc07d6e19bcfa only when
 * __n379ef34bf9106d15bd265580 casts to a nonzero int and the game state service's vmm check
 * passes.
 */
using Svelto.Ticker.Legacy;

internal sealed class PeriodicUpdateTicker : ITickable
{
    private WeaponController _controller;

    public PeriodicUpdateTicker(WeaponController controller)
    {
        _controller = controller;
    }

    public void Tick(float deltaSec)
    {
        if ((int)_controller.__n379ef34bf9106d15bd265580() != 0 && GameStateService.vmk().vmm(StringTable.GetString(175642176)))
        {
            _controller.__n734a6764ce5cc07d6e19bcfa();
        }
    }
}
