/// <summary>
/// Item descriptor that passes category and size to its base and is never activable.
/// </summary>
internal class NonActivableItemDescriptor : ItemDescriptor
{
    public NonActivableItemDescriptor(ItemCategory category, ItemSize size) : base(category, size)
    {
    }

    public override bool isActivable
    {
        get
        {
            return false;
        }
    }
}
