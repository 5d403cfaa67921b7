/// <summary>
/// Holds one mutable reference to the visibility optimization settings.
/// </summary>
internal sealed class VisibilitySettingsHolder
{
    public OptimizationsOnVisibilitySettings visibilitySettings;
}
