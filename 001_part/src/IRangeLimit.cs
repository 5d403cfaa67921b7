/// <summary>
/// Holds a writable maximum range as a float.
/// </summary>
internal interface IRangeLimit
{
	float maxRange { get; set; }
}
