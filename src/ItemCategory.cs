/// <summary>
/// Item categories; HoverBlade is the only member, and ItemsRequest uses its name as a lookup key.
/// </summary>
internal enum ItemCategory
{
    HoverBlade
}
