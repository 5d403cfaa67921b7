/// <summary>
/// Returns a single float scale.
/// </summary>
internal interface IScalarSource
{
	float GetScale();
}
