/// <summary>
/// Control type with NotSet at -1; Count (2) equals the number of real types, 0 and 1.
/// </summary>
public enum ControlType
{
	NotSet = -1,
	CameraControl = 0,
	KeyboardControl = 1,
	Count = 2
}
