/// <summary>
/// Value record holding a label together with unsigned maximum health and mass figures.
/// </summary>
internal struct CubeStats
{
	internal string Label;
	internal uint MaxHealth;
	internal uint Mass;
}
