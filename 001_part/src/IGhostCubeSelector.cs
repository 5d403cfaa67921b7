/// <summary>
/// Ghost cube selection with add/remove pairs for hover and click listeners, checks of a ghost
/// cube's validity and occlusion, and a check of whether a cube type can be placed.
/// </summary>
internal interface IGhostCubeSelector
{
    void AddHoverListener(System.Action listener);
	void RemoveHoverListener(System.Action listener);
	void AddClickListener(System.Action listener);
	void RemoveClickListener(System.Action listener);
	bool IsGhostValid(Mothership.GhostCube ghostCube);
	bool CanPlace(CubeTypeID typeId);
	bool IsGhostOccluded(Mothership.GhostCube ghostCube);
}
