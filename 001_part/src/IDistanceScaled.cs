/// <summary>
/// Holds one readable and writable float distance factor.
/// </summary>
internal interface IDistanceScaled
{
	float distanceFactor { get; set; }
}
