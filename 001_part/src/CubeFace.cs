/// <summary>
/// Six cube faces numbered 0 to 5, plus Other at 6 beyond them.
/// </summary>
public enum CubeFace
{
	Up = 0,
	Down = 1,
	Front = 2,
	Back = 3,
	Right = 4,
	Left = 5,
	Other = 6
}
