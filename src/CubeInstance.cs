/// <summary>
/// Wraps one CubeData, given at construction and returned unchanged by GetCubeData.
/// </summary>
internal sealed class CubeInstance
{
    private readonly CubeData _cubeData;

    public CubeInstance(CubeData cubeData)
    {
        _cubeData = cubeData;
    }

    public CubeData GetCubeData()
    {
        return _cubeData;
    }
}
