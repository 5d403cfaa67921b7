/*
 * Raises OnCategorySelected with the chosen category; nothing happens if no handler is subscribed.
 */
using System;

internal sealed class CubeEventHub
{
    public event Action<CubeCategory> OnCategorySelected;

    public void SelectCategory(CubeCategory category)
    {
        OnCategorySelected?.Invoke(category);
    }
}
