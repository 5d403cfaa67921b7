/// <summary>
/// Per-cube data; it holds only the cube's type id.
/// </summary>
internal sealed class CubeData
{
    public CubeTypeID cubeType;
}
