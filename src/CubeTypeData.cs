internal sealed class CubeTypeData
{
    public string nameStrKey;
    public string prefabName;
    public bool buildable;
    public bool destructible;
    public BuildVisibility visibility;
    public int hitPoints;
    public float weight;
    public uint value;
    /// <summary>
    /// Null for a cube that is no item: it has no item descriptor.
    /// </summary>
    public ItemCategory? itemCategory;
    public ItemSize itemSize;
    public bool activable;
}
