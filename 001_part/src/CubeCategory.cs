/// <summary>
/// Cube categories numbered 0 to 5, with None at 0 ahead of Chassis through Cosmetic.
/// </summary>
public enum CubeCategory
{
	None = 0,
	Chassis = 1,
	Driving = 2,
	Special = 3,
	Hardware = 4,
	Cosmetic = 5
}
