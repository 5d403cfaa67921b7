/// <summary>
/// Reports the ItemCategory of the implementing object.
/// </summary>
internal interface IItemCategoryProvider
{
	ItemCategory GetCategory();
}
