/// <summary>
/// Counter holder: one method returns periodicCheck, and the other adds one to steps.
/// </summary>
internal sealed class WeaponController
{
    public int periodicCheck;
    public int steps;

    public int __n379ef34bf9106d15bd265580()
    {
        return periodicCheck;
    }

    public void __n734a6764ce5cc07d6e19bcfa()
    {
        steps++;
    }
}
