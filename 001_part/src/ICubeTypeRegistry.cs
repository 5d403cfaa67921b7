/// <summary>
/// Registry of cube type data, filled by SetTypeData from a dictionary keyed by uint and queried
/// either by CubeTypeID or by raw uint id. It answers buildability, destructibility, visibility,
/// hit points, weight and type value, resolves item descriptors by index or by type, finds the type
/// of a cube GameObject, validates raw ids and converts a CubeTypeID to its raw id.
/// </summary>
internal interface ICubeTypeRegistry
{
	System.Collections.Generic.List<CubeTypeID> GetAllTypeIds();
	void SetTypeData(System.Collections.Generic.Dictionary<uint, CubeTypeData> typeData);
	CubeTypeData GetTypeData(CubeTypeID typeId);
	CubeTypeID GetTypeIdOf(UnityEngine.GameObject cube);
	bool IsBuildable(CubeTypeID typeId);
	ItemDescriptor GetItemDescriptor(int index);
	bool IsDestructible(CubeTypeID typeId);
	BuildVisibility GetVisibility(CubeTypeID typeId);
	int GetHitPoints(uint rawId);
	float GetWeight(uint rawId);
	uint ToRawId(CubeTypeID typeId);
	ItemDescriptor GetItemDescriptorOf(CubeTypeID typeId);
	bool IsValidRawId(uint rawId);
	uint GetTypeValue(CubeTypeID typeId);
}
