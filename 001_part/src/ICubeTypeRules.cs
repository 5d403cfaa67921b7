/// <summary>
/// Decides, for each cube type and category, whether a cube may be placed or removed.
/// </summary>
internal interface ICubeTypeRules
{
	bool CanPlace(CubeTypeID cubeType, CubeCategory category);

	bool CanRemove(CubeTypeID cubeType, CubeCategory category);
}
