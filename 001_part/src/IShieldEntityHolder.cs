/// <summary>
/// Returns a shield entity and reads or sets a shield active flag.
/// </summary>
internal interface IShieldEntityHolder
{
    Simulation.ShieldEntity GetShieldEntity();
    bool IsShieldActive();
    void SetShieldActive(bool active);
}
