/// <summary>
/// Value-type wrapper around a raw uint cube type id.
/// </summary>
internal struct CubeTypeID
{
    public uint ID;

    public CubeTypeID(uint id)
    {
        ID = id;
    }
}
