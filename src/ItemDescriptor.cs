/// <summary>
/// Base for items: category and size are fixed at construction, and each subclass says whether it
/// can be activated.
/// </summary>
internal abstract class ItemDescriptor
{
    public readonly ItemCategory category;
    public readonly ItemSize size;

    protected ItemDescriptor(ItemCategory category, ItemSize size)
    {
        this.category = category;
        this.size = size;
    }

    public abstract bool isActivable { get; }
}
