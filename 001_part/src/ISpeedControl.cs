/// <summary>
/// Holds a single readable and writable float speed.
/// </summary>
internal interface ISpeedControl
{
	float speed { get; set; }
}
