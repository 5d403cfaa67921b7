/// <summary>
/// Read-only access to an ItemDescriptor.
/// </summary>
internal interface IItemHolder
{
	ItemDescriptor itemDescriptor { get; }
}
