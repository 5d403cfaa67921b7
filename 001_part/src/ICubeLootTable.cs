/// <summary>
/// Per-cube-type lookup of info, value and rarity, with a coroutine that loads the table and
/// IsLoaded to check it.
/// </summary>
internal interface ICubeLootTable
{
	CubeInfo GetCubeInfo(CubeTypeID typeId);
	long GetCubeValue(CubeTypeID typeId);
	Loot.CubeRarity GetCubeRarity(CubeTypeID typeId);
	System.Collections.IEnumerator LoadLootTable();
	bool IsLoaded();
}
