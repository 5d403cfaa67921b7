/*
 * Wraps the inventory an ItemsRequest builds; GetInventory returns the same dictionary that was
 * passed in, not a copy.
 */
using System.Collections.Generic;

internal sealed class ItemsAnswer
{
    private readonly Dictionary<ItemCategory, object> _inventory;

    public ItemsAnswer(Dictionary<ItemCategory, object> inventory)
    {
        _inventory = inventory;
    }

    public Dictionary<ItemCategory, object> GetInventory()
    {
        return _inventory;
    }
}
