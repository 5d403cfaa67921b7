/// <summary>
/// Near, middle and far capture point positions, where count (3) equals the number of positions
/// before it.
/// </summary>
public enum CapturePointVisualPosition
{
	Near = 0,
	Middle = 1,
	Far = 2,
	count = 3
}
